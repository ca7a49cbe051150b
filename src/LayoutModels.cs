/// <summary>
/// Plain data holders for layout work: parameter sets, per-style state, table state, a document
/// that collects mappings and shapes, and groups of shapes. Only EntryBuilder binds to anything: it
/// is tied to one Document and keeps two lookups that use a supplied comparer instead of each key
/// type's own equality. Defaults set in field initializers apply to every new instance, for example
/// scale 1, momentum 0.8, damping -0.2 and Enabled true.
/// </summary>
internal static class LayoutModels
{
  private sealed class LayoutParams
  {
    /// <summary>
    /// Each instance gets its own array from bog.CreateIdentityMatrix() when it is created.
    /// </summary>
    public double[] Weights = bog.CreateIdentityMatrix();
    
    public double Left;
    
    public double Top;
    
    public double Scale = 1;
    
    public double Width;
    
    public double Height;
    
    public double Angle;
    
    public string Label;
  }
  
  private sealed class EntryBuilder
  {
    
    internal sealed class Span
    {
      public string Text;
      public int Start;
      public int End;
      public int Depth;
    }
    /// <summary>
    /// Fixed at construction, so a builder always works against this one document.
    /// </summary>
    private readonly LayoutModels.Document document;
    
    /// <summary>
    /// Style states keyed by PropertyBag through SetHelpers.ReferenceComparer.Instance. Lookups
    /// therefore follow that comparer, not PropertyBag's own Equals.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<PropertyBag, LayoutModels.StyleState> styles = new System.Collections.Generic.Dictionary<PropertyBag, LayoutModels.StyleState>(SetHelpers.ReferenceComparer.Instance);
    
    /// <summary>
    /// Content streams already seen, tracked with the same comparer as the styles.
    /// </summary>
    private readonly System.Collections.Generic.HashSet<PdfStreamObject> visited = new System.Collections.Generic.HashSet<PdfStreamObject>(SetHelpers.ReferenceComparer.Instance);
    
    public EntryBuilder(LayoutModels.Document document)
    {
      this.document = document;
    }
  }
  
  private sealed class TableState
  {
    public System.Collections.Generic.List<int[]> Rows = new System.Collections.Generic.List<int[]>();
    
    public System.Collections.Generic.Dictionary<int, string> Names = new System.Collections.Generic.Dictionary<int, string>();
    
    public System.Collections.Generic.Dictionary<int, int> Counts = new System.Collections.Generic.Dictionary<int, int>();
    
    public bool Flag;
  }
  
  internal sealed class Document
  {
    /// <summary>
    /// A new document starts with empty Records and Items lists, never null ones.
    /// </summary>
    public System.Collections.Generic.List<LayoutModels.Mapping> Records = new System.Collections.Generic.List<LayoutModels.Mapping>();
    
    public System.Collections.Generic.List<LayoutModels.Shape> Items = new System.Collections.Generic.List<LayoutModels.Shape>();
    
    public bool Enabled = true;
  }
  
  private sealed class StyleState
  {
    public System.Collections.Generic.Dictionary<int, double> Weights = new System.Collections.Generic.Dictionary<int, double>();
    
    public bool IsVisible;
    
    public bool IsLocked;
    
    public double[] Values;
    
    public double Offset;
    
    public double Momentum = 0.8;
    
    public double Damping = -0.2;
    
    public System.Collections.Generic.List<int[]> Rows;
    
    public System.Collections.Generic.Dictionary<int, string> Labels;
    
    public string[] Keys;
  }
  internal sealed class Mapping
  {
    public PdfStreamObject Target;
    public int Start;
    public int End;
    public bool Flag;
    public double Alpha;
    public double Beta;
    public double Gamma;
    public double Delta;
  }
  /// <summary>
  /// A single static CameraModel shared by all users of LayoutModels.
  /// </summary>
  private static readonly CameraModel camera = new CameraModel();
  
  internal sealed class Group
  {
    public string Title;
    public int[] Indices;
    public int[] Order;
    public System.Collections.Generic.List<LayoutModels.Shape> Elements;
  }
  internal sealed class Shape
  {
    public string Caption;
    public double X;
    public double Y;
    public double Z;
    public double Rotation;
    public double ScaleX;
    public double ScaleY;
    public double Opacity;
    public double Left;
    public double Right;
    public double Top;
    public double Bottom;
  }
}
