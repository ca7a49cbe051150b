internal sealed partial class RsaPrivateCrtKeyParameters : RsaKeyParameters
{
  private ArbitraryPrecisionInteger second;
  
  private ArbitraryPrecisionInteger fourth;
  
  private ArbitraryPrecisionInteger fifth;
  
  private ArbitraryPrecisionInteger sixth;
  
  private ArbitraryPrecisionInteger seventh;
  
  private ArbitraryPrecisionInteger eighth;
  
  internal RsaPrivateCrtKeyParameters(ArbitraryPrecisionInteger first, ArbitraryPrecisionInteger second, ArbitraryPrecisionInteger third, ArbitraryPrecisionInteger fourth, ArbitraryPrecisionInteger fifth, ArbitraryPrecisionInteger sixth, ArbitraryPrecisionInteger seventh, ArbitraryPrecisionInteger eighth) : base(true, first, third)
  {
    // First and third go to the base constructor with true. Each of the other six values is passed
    // to CheckPositive before being stored.
    this.CheckPositive(second);
    
    this.CheckPositive(fourth);
    
    this.CheckPositive(fifth);
    
    this.CheckPositive(sixth);
    
    this.CheckPositive(seventh);
    
    this.CheckPositive(eighth);
    
    this.second = second;
    
    this.fourth = fourth;
    
    this.fifth = fifth;
    
    this.sixth = sixth;
    
    this.seventh = seventh;
    
    this.eighth = eighth;
  }
  
  /// <summary>
  /// Reference equality short-circuits to true, and any object that is not a RsaPrivateCrtKeyParameters gives false.
  /// </summary>
  public override bool Equals(object obj)
  {
    if (obj == this)
    {
      return true;
    }
    
    RsaPrivateCrtKeyParameters other = obj as RsaPrivateCrtKeyParameters;
    
    if (other == null)
    {
      return false;
    }
    
    // Compares the other RsaPrivateCrtKeyParameters's accessors with this instance's stored values: GetExponentP with sixth, GetExponentQ
    // with seventh, GetPrimeP with fourth, GetPrimeQ with fifth, GetPublicExponent with second, GetCoefficient with eighth, and GetExponent and
    // GetModulus with this instance's own GetExponent and GetModulus. Any change to these pairings must be matched in
    // GetHashCode.
    return other.GetExponentP().Equals(this.sixth) && other.GetExponentQ().Equals(this.seventh) && other.GetExponent().Equals(this.GetExponent()) && other.GetModulus().Equals(this.GetModulus()) && other.GetPrimeP().Equals(this.fourth) && other.GetPrimeQ().Equals(this.fifth) && other.GetPublicExponent().Equals(this.second) && other.GetCoefficient().Equals(this.eighth);
  }
  
  public override int GetHashCode()
  {
    // XORs the hashes of the same eight accessors that Equals compares, so equal Quads hash alike.
    // Because XOR ignores order, two Quads whose values are swapped between slots also share a
    // hash.
    return this.GetExponentP().GetHashCode() ^ this.GetExponentQ().GetHashCode() ^ this.GetExponent().GetHashCode() ^ this.GetModulus().GetHashCode() ^ this.GetPrimeP().GetHashCode() ^ this.GetPrimeQ().GetHashCode() ^ this.GetPublicExponent().GetHashCode() ^ this.GetCoefficient().GetHashCode();
  }

  /// <summary>
  /// A number of the private key must be positive.
  /// </summary>
  private ArbitraryPrecisionInteger CheckPositive(ArbitraryPrecisionInteger number)
  {
    if (number == null)
    {
      throw new System.ArgumentNullException(nameof(number));
    }
    if (number.GetSign() <= 0)
    {
      throw new System.ArgumentException(nameof(number));
    }
    return number;
  }

  /// <summary>
  /// The public exponent.
  /// </summary>
  internal ArbitraryPrecisionInteger GetPublicExponent() => this.second;

  /// <summary>
  /// The first prime.
  /// </summary>
  internal ArbitraryPrecisionInteger GetPrimeP() => this.fourth;

  /// <summary>
  /// The second prime.
  /// </summary>
  internal ArbitraryPrecisionInteger GetPrimeQ() => this.fifth;

  /// <summary>
  /// The private exponent modulo the first prime less one.
  /// </summary>
  internal ArbitraryPrecisionInteger GetExponentP() => this.sixth;

  /// <summary>
  /// The private exponent modulo the second prime less one.
  /// </summary>
  internal ArbitraryPrecisionInteger GetExponentQ() => this.seventh;

  /// <summary>
  /// The inverse of the second prime modulo the first.
  /// </summary>
  internal ArbitraryPrecisionInteger GetCoefficient() => this.eighth;
}
