/*
 * Groups the readers built from an Asn1Set by their ObjectIdentifier, keeping all
 * readers with the same identifier in one list in collection order.
 */
using System.Collections.Generic;

internal sealed class GroupedEntries
{
   private Dictionary<ObjectIdentifier, List<KeyValueReader>> entries;

   internal GroupedEntries(Asn1Set collection)
   {
      // The capacity is the collection size, the largest possible number of distinct identifiers.
      this.entries = new Dictionary<ObjectIdentifier, List<KeyValueReader>>(collection.Count());
      int num = 0;
      while (num != collection.Count())
      {
         KeyValueReader reader = KeyValueReader.GetInstance(collection[num]);
         ObjectIdentifier identifier = reader.GetIdentifier();
         // A repeated identifier appends to its existing list. For example, identifiers A, B, A
         // give A with the first and third readers, and B with the second.
         if (this.entries.ContainsKey(identifier))
         {
            object obj = this.entries[identifier];
            List<KeyValueReader> list;
            if (obj is KeyValueReader)
            {
               list = new List<KeyValueReader>();
               list.Add(obj as KeyValueReader);
               list.Add(reader);
            }
            else
            {
               list = (List<KeyValueReader>) obj;
               list.Add(reader);
            }
            this.entries[identifier] = list;
         }
         else
         {
            List<KeyValueReader> list;
            // A new identifier starts a one-element list.
            this.entries[identifier] = list = new List<KeyValueReader>(1);
            list.Add(reader);
         }
         num++;
      }
   }
}
