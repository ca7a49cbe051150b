using System.Collections;

internal sealed partial class EnumerableAdapter : EnumerableBase, IEnumerable
{
   private IEnumerable source;

   public EnumerableAdapter(IEnumerable source) : base(EnumerableAdapter.Wrap(source))
   {
      this.source = source;
   }

   /// <summary>
   /// Enumerates the original source when there is one; otherwise falls back to the base items
   /// built from Wrap(source).
   /// </summary>
   public IEnumerator GetEnumerator()
   {
      if (this.source != null)
      {
         return this.source.GetEnumerator();
      }
      return this.GetItems().GetEnumerator();
   }

   /// <summary>
   /// Copies the items of source (none for null) into the list the base keeps.
   /// </summary>
   private static System.Collections.Generic.List<object> Wrap(IEnumerable source)
   {
      System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
      if (source != null)
      {
         foreach (object item in source)
         {
            items.Add(item);
         }
      }
      return items;
   }
}
