/// <summary>
/// Holds an on/off flag with its index and owning ItemOwner, all fixed at construction.
/// </summary>
internal sealed class ToggleState : IVersionedItem, IStyleSource
{
   private bool isOn;
   private int index;
   private ItemOwner owner;

   internal ToggleState(bool isOn, int index, ItemOwner owner)
   {
      this.isOn = isOn;
      this.index = index;
      this.owner = owner;
   }
}
