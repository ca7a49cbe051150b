using System.Collections.Generic;

/// <summary>
/// Keeps objects in a linked list that is created empty at construction.
/// </summary>
internal sealed class OrderedQueue
{
   private readonly LinkedList<object> items;

   public OrderedQueue()
   {
      this.items = new LinkedList<object>();
   }
}
