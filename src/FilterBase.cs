/// <summary>
/// Container filter that wraps an inner container, records a level and passes the component
/// count on from the inner container.
/// </summary>
internal abstract class FilterBase : Container2
{
  internal int Level;
  
  internal Container2 Inner;
  
  internal FilterBase(Container2 inner)
  {
    this.Inner = inner;
  }

  public virtual int __ne67198d7150641994fc77e1e()
  {
    return Inner.__ne67198d7150641994fc77e1e();
  }
}
