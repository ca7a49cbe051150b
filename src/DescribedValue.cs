/*
 * Pairs an integer kind with an IdentifiedValue and renders the kind, a separator, and then the
 * value, formatted according to the kind.
 */
using System.Text;

internal sealed class DescribedValue : IdentifiedValue
{
   private IdentifiedValue value;
   private int kind;

   internal DescribedValue(int kind, IdentifiedValue value)
   {
      this.value = value;
      this.kind = kind;
   }

   public override string ToString()
   {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.Append(this.kind);
      stringBuilder.Append(StringLookup.Get(-1029333770));
      // Kinds 1, 2 and 6 print ValidatedName display text and kind 4 prints through ObjectHandle.
      // Every other kind, including 3 and 5, uses the value's own ToString.
      switch (this.kind)
      {
         case 1:
         case 2:
         case 6:
            stringBuilder.Append(ValidatedName.GetInstance(this.value).GetDisplayText());
            break;
         case 3:
         case 5:
         default:
            stringBuilder.Append(this.value.ToString());
            break;
         case 4:
            stringBuilder.Append(ObjectHandle.GetInstance(this.value).ToString());
            break;
      }
      return stringBuilder.ToString();
   }

   /// <summary>
   /// The value tagged with its kind: kind 4 (a name, itself a choice) explicitly, the others
   /// implicitly.
   /// </summary>
   public override Asn1ValueBase Identity()
   {
      return new ContextValue(this.kind == 4, this.kind, this.value);
   }

   /// <summary>
   /// The name in a tagged value: its tag is the kind, its content the value.
   /// </summary>
   internal static DescribedValue GetInstance(object obj)
   {
      if (obj == null || obj is DescribedValue)
      {
         return (DescribedValue)obj;
      }
      TaggedObject tagged = TaggedObject.GetInstance(obj);
      return new DescribedValue(tagged.GetVersion(), tagged.ToEncodedValue());
   }
}
