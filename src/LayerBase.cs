/// <summary>
/// Markup layer that wraps an inner markup object and records a level.
/// </summary>
internal abstract class LayerBase : IMarkup
{
  internal int Level;
  
  internal IMarkup Inner;
  
  internal LayerBase(IMarkup inner)
  {
    this.Inner = inner;
  }
}
