/// <summary>
/// Stores the PropertyBag passed in by a derived column spec.
/// </summary>
internal abstract class BoundBase : ColumnSpecBase
{
  private PropertyBag properties;
  
  internal BoundBase(PropertyBag properties)
  {
    this.properties = properties;
  }
}
