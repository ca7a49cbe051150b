/// <summary>
/// Container filter that wraps an inner container, records a level and passes the component
/// count on from the inner container.
/// </summary>
internal abstract class FilterBase : IMultiResolutionImageData
{
  internal int Level;
  
  internal IMultiResolutionImageData Inner;
  
  internal FilterBase(IMultiResolutionImageData inner)
  {
    this.Inner = inner;
  }

  public virtual int GetComponentCount()
  {
    return Inner.GetComponentCount();
  }
}
