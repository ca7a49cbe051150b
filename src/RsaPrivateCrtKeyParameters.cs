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
    // to nqr before being stored.
    this.nqr(second);
    
    this.nqr(fourth);
    
    this.nqr(fifth);
    
    this.nqr(sixth);
    
    this.nqr(seventh);
    
    this.nqr(eighth);
    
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
    
    // Compares the other RsaPrivateCrtKeyParameters's accessors with this instance's stored values: nqu with sixth, nqv
    // with seventh, nqs with fourth, nqt with fifth, nqr with second, nqw with eighth, and kkd and
    // kkc with this instance's own kkd and kkc. Any change to these pairings must be matched in
    // GetHashCode.
    return other.nqu().Equals(this.sixth) && other.nqv().Equals(this.seventh) && other.kkd().Equals(this.kkd()) && other.kkc().Equals(this.kkc()) && other.nqs().Equals(this.fourth) && other.nqt().Equals(this.fifth) && other.nqr().Equals(this.second) && other.nqw().Equals(this.eighth);
  }
  
  public override int GetHashCode()
  {
    // XORs the hashes of the same eight accessors that Equals compares, so equal Quads hash alike.
    // Because XOR ignores order, two Quads whose values are swapped between slots also share a
    // hash.
    return this.nqu().GetHashCode() ^ this.nqv().GetHashCode() ^ this.kkd().GetHashCode() ^ this.kkc().GetHashCode() ^ this.nqs().GetHashCode() ^ this.nqt().GetHashCode() ^ this.nqr().GetHashCode() ^ this.nqw().GetHashCode();
  }

  /// <summary>
  /// A number of the private key must be positive.
  /// </summary>
  private ArbitraryPrecisionInteger nqr(ArbitraryPrecisionInteger number)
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
  internal ArbitraryPrecisionInteger nqr() => this.second;

  /// <summary>
  /// The first prime.
  /// </summary>
  internal ArbitraryPrecisionInteger nqs() => this.fourth;

  /// <summary>
  /// The second prime.
  /// </summary>
  internal ArbitraryPrecisionInteger nqt() => this.fifth;

  /// <summary>
  /// The private exponent modulo the first prime less one.
  /// </summary>
  internal ArbitraryPrecisionInteger nqu() => this.sixth;

  /// <summary>
  /// The private exponent modulo the second prime less one.
  /// </summary>
  internal ArbitraryPrecisionInteger nqv() => this.seventh;

  /// <summary>
  /// The inverse of the second prime modulo the first.
  /// </summary>
  internal ArbitraryPrecisionInteger nqw() => this.eighth;
}
