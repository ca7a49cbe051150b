internal sealed partial class ObjectBuffer2
{
   private object[] items;

   /// <summary>
   /// Runs the parameterless constructor first, then keeps the given array as passed, without
   /// copying it.
   /// </summary>
   internal ObjectBuffer2(object[] items)
      : this()
   {
      this.items = items;
   }

   /// <summary>
   /// Starts with an empty item array.
   /// </summary>
   internal ObjectBuffer2()
   {
      items = new object[0];
   }
}
