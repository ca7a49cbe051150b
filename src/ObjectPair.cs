/// <summary>
/// Holds a gn and a ViewHost, both given at construction and never changed afterwards.
/// </summary>
internal sealed class ObjectPair
{
   private gn owner;

   private ViewHost viewHost;

   internal ObjectPair(gn first, ViewHost host)
   {
      owner = first;
      viewHost = host;
   }
}
