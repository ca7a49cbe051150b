/// <summary>
/// Records a selection over a SourceContext: whether multiple items may be selected, the selected
/// indices (kept as passed, not copied) and an anchor.
/// </summary>
internal sealed class IndexedSelection : ViewBase
{
   private bool isMultiple;
   private int[] indices;
   private int anchor;

   public IndexedSelection(SourceContext context, bool isMultiple, int[] indices, int anchor)
      : base(context)
   {
      this.isMultiple = isMultiple;
      this.indices = indices;
      this.anchor = anchor;
   }
}
