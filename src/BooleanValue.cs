internal sealed partial class BooleanValue : Asn1ValueBase
{
  private byte value;
  
  internal BooleanValue(byte[] data)
  {
    // Input must be exactly one byte, otherwise an ArgumentException is thrown. That byte is kept
    // unchanged, so any non-zero value is stored as is.
    if (data.Length != 1)
    {
      throw new System.ArgumentException(StringLookup.sfz(-1029560903));
    }
    
    this.value = data[0];
  }
  
  private BooleanValue(bool value)
  {
    // True is stored as 255 and false as 0.
    this.value = value ? (byte)255 : (byte)0;
  }
  
  /// <summary>
  /// Shared instances for the two values, created once with the type.
  /// </summary>
  internal static readonly BooleanValue FalseValue = new BooleanValue(false);
  
  internal static readonly BooleanValue TrueValue = new BooleanValue(true);
  
  public override string ToString()
  {
    // Which of the two lookup strings is returned depends on IsTrue(), not on the raw byte directly.
    if (this.IsTrue())
    {
      return StringLookup.sfz(-1029615733);
    }
    
    return StringLookup.sfz(-1029562219);
  }
  /// <summary>
  /// True for any non-zero byte.
  /// </summary>
  internal bool IsTrue()
  {
    return this.value != 0;
  }

  internal override void WriteTo(Asn1Writer output)
  {
    // DER writes true as 0xFF.
    WriteElement(output, 0, (int)ValueKind.Boolean, new byte[] { this.value != 0 ? (byte)255 : (byte)0 });
  }

  protected override bool IsEqualTo(Asn1ValueBase other)
  {
    return this.IsTrue() == ((BooleanValue)other).IsTrue();
  }

  public override int GetKind()
  {
    return (int)ValueKind.Boolean;
  }

  internal static BooleanValue GetInstance(object obj)
  {
    if (obj == null || obj is BooleanValue)
    {
      return (BooleanValue)obj;
    }
    if (obj is IdentifiedValue value && value.Identity() is BooleanValue flag)
    {
      return flag;
    }
    throw new System.ArgumentException(StringLookup.sfz(-1029560903));
  }
}
