internal sealed partial class ConfigLoader
{
   /// <summary>
   /// Stays null unless akwo or later code assigns it.
   /// </summary>
   private string[] entries = null;

   /// <summary>
   /// The constructor does nothing but call akwo.
   /// </summary>
   internal ConfigLoader() => akwo();

   /// <summary>
   /// Starts the loader with an empty entry list.
   /// </summary>
   private void akwo()
   {
      entries = new string[0];
   }
}
