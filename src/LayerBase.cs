/// <summary>
/// Markup layer that wraps an inner markup object, records a level and passes the geometry
/// calls on to the inner object.
/// </summary>
internal abstract class LayerBase : IImageGeometry
{
  internal int Level;
  
  internal IImageGeometry Inner;
  
  internal LayerBase(IImageGeometry inner)
  {
    this.Inner = inner;
  }

  public virtual int GetWidth()
  {
    return Inner.GetWidth();
  }

  public virtual int GetHeight()
  {
    return Inner.GetHeight();
  }

  public virtual int GetTileWidth(int component)
  {
    return Inner.GetTileWidth(component);
  }

  public virtual int GetTileHeight(int component)
  {
    return Inner.GetTileHeight(component);
  }

  public virtual int GetPaddingX(int component)
  {
    return Inner.GetPaddingX(component);
  }

  public virtual int GetPaddingY(int component)
  {
    return Inner.GetPaddingY(component);
  }

  /// <summary>
  /// The members below exist only on image readers; the wrapped source is then one.
  /// </summary>
  public virtual int GetComponentCount()
  {
    return ((ITiledImageSource)Inner).GetComponentCount();
  }

  public virtual int GetDimensionCount()
  {
    return ((ITiledImageSource)Inner).GetDimensionCount();
  }

  public virtual int GetOriginX()
  {
    return ((ITiledImageSource)Inner).GetOriginX();
  }

  public virtual int GetOriginY()
  {
    return ((ITiledImageSource)Inner).GetOriginY();
  }
}
