/// <summary>
/// Data for sortable items with an id, name, label and priority, plus static slots for cached
/// ascending and descending comparisons.
/// </summary>
internal static class SortModels
{
  internal sealed class Item
  {
    internal int Id;
    
    internal string Name;
    
    internal string Label;
    
    /// <summary>
    /// A new item has priority 1 unless it is set otherwise.
    /// </summary>
    internal int Priority = 1;
  }
  
  [System.Serializable]
  private sealed class ComparerCache
  {
    public static readonly SortModels.ComparerCache Instance = new SortModels.ComparerCache();
    
    public static System.Comparison<SortModels.Item> SortAscending;
    
    public static System.Comparison<SortModels.Item> SortDescending;
  }
  
  private sealed class ItemHolder
  {
    public SortModels.Item Item;
  }
}
