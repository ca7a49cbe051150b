using System.Collections.Generic;

internal abstract partial class CommandRegistry
{
   private static Dictionary<string, CommandRegistry> commands;

   public abstract void Execute(TemplateEngine engine);

   /// <summary>
   /// Runs RegisterCommands once, before the type is first used, so the command table is filled
   /// before any lookup.
   /// </summary>
   static CommandRegistry()
   {
      CommandRegistry.RegisterCommands();
   }

   /// <summary>
   /// Creates the command table. No subclass of CommandRegistry exists in the code, so it starts
   /// and stays empty.
   /// </summary>
   private static void RegisterCommands()
   {
      commands = new Dictionary<string, CommandRegistry>();
   }
}
