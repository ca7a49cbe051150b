internal sealed partial class ConfigLoader
{
   /// <summary>
   /// Stays null unless Initialize or later code assigns it.
   /// </summary>
   private string[] entries = null;

   /// <summary>
   /// The constructor does nothing but call Initialize.
   /// </summary>
   internal ConfigLoader() => Initialize();

   /// <summary>
   /// Starts the loader with an empty entry list.
   /// </summary>
   private void Initialize()
   {
      entries = new string[0];
   }
}
