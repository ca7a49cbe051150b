/*
 * Holds a PropertyBag-based resource set filled by SetDictionary from the given properties. The values and
 * streams lists start null.
 */
using System.Collections.Generic;
using System.IO;

internal sealed partial class ResourceBundle
{
   private PropertyBag dictionary = null;

   private List<NodeValue> values = null;

   private List<Stream> streams = null;

   internal ResourceBundle(PropertyBag properties)
   {
      SetDictionary(properties);
   }

   /// <summary>
   /// Takes the dictionary the resources come from.
   /// </summary>
   private void SetDictionary(PropertyBag properties)
   {
      dictionary = properties;
   }
}
