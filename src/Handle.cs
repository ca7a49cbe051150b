/// <summary>
/// Wraps one integer. The copy constructor duplicates another handle's value.
/// </summary>
internal struct Handle
{
  private int value;
  
  internal Handle(int value)
  {
    this.value = value;
  }
  
  public Handle(Handle other)
  {
    this.value = other.value;
  }
}
