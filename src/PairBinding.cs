internal sealed partial class PairBinding : ColorSourceBase
{
   private ColorValue first;
   private ColorValue second;
   private BindingOptions options;

   /// <summary>
   /// Both colors go through their setters; options stay unset unless the three-argument
   /// constructor is used.
   /// </summary>
   public PairBinding(ColorValue first, ColorValue second)
   {
      this.SetFirst(first);
      this.SetSecond(second);
   }

   public PairBinding(ColorValue first, ColorValue second, BindingOptions options)
   {
      this.SetFirst(first);
      this.SetSecond(second);
      this.SetOptions(options);
   }

   private void SetFirst(ColorValue value)
   {
      first = value;
   }

   private void SetSecond(ColorValue value)
   {
      second = value;
   }

   private void SetOptions(BindingOptions value)
   {
      options = value;
   }
}
