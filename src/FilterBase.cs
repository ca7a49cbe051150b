/// <summary>
/// Container filter that wraps an inner container and records a level.
/// </summary>
internal abstract class FilterBase : Container2
{
  internal int Level;
  
  internal Container2 Inner;
  
  internal FilterBase(Container2 inner)
  {
    this.Inner = inner;
  }
}
