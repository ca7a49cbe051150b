/*
 * A line annotation that writes its border and its begin and end line-ending styles into the
 * annotation dictionary reached through GetDictionary(), then calls OnPropertyChanged with a looked-up key after each
 * change. Review history and comments are two ReviewCollection views over that same dictionary,
 * each created on first read and cached.
 */
using System;

internal sealed partial class LineAnnotation : MarkupAnnotation
{
   private PdfReader reader;

   private BorderFormat lineBorder;

   private int[] indices;

   private float[] points;

   internal LineAnnotation(PropertyBag properties, PdfReader pdfReader, Rect bounds, string text)
      : base(properties, pdfReader)
   {
      // The base constructor has already run by the time this check throws.
      if (text == null)
      {
         throw new System.NullReferenceException(StringLookup.sfz(-1029600055));
      }

      LoadFrom(properties);
      reader = pdfReader;
      Text = text;
   }

   public ReviewCollection ReviewHistory
   {
      get
      {
         if (reviewHistoryCache == null)
         {
            // Passing true selects the review history, while Comments passes false over the same
            // dictionary.
            reviewHistoryCache = new ReviewCollection(Page, GetDictionary(), true);
         }

         return reviewHistoryCache;
      }
   }

   public ReviewCollection Comments
   {
      get
      {
         if (commentsCache == null)
         {
            commentsCache = new ReviewCollection(Page, GetDictionary(), false);
         }

         return commentsCache;
      }
   }

   public BorderFormat LineBorder
   {
      // The getter reads through GetBorder() rather than the lineBorder field, so it returns what the
      // dictionary holds.
      get => GetBorder();
      set
      {
         lineBorder = value;
         GetDictionary().Set(StringLookup.sfz(-1029601496), lineBorder);
         OnPropertyChanged(StringLookup.sfz(-1029601128));
      }
   }

   public LineEndingKind BeginLineStyle
   {
      get => GetLineEnding(0);
      set
      {
         // The begin style sits at index 0 and the end style at index 1. Each setter removes only
         // its own index with RemoveAt and inserts the new entry there with Insert, so [A, B] with a new
         // begin style C becomes [C, B].
         ValueList endings = GetLineEndings();
         if (endings == null)
         {
            endings.Insert(1, new NormalizedString(LineEndingKind.Square.ToString()));
         }
         else
         {
            endings.RemoveAt(0);
         }

         // The enum value is converted by name through ParseLineEnding before it is stored.
         endings.Insert(0, new NormalizedString(ParseLineEnding(value.ToString())));
         GetDictionary().Set(StringLookup.sfz(-1029602951), endings);
         OnPropertyChanged(StringLookup.sfz(-1029599285));
      }
   }

   public LineEndingKind EndLineStyle
   {
      get => GetLineEnding(1);
      set
      {
         ValueList endings = GetLineEndings();
         if (endings == null)
         {
            endings.Insert(0, new NormalizedString(LineEndingKind.Square.ToString()));
         }
         else
         {
            endings.RemoveAt(1);
         }

         endings.Insert(1, new NormalizedString(ParseLineEnding(value.ToString())));
         GetDictionary().Set(StringLookup.sfz(-1029602951), endings);
         OnPropertyChanged(StringLookup.sfz(-1029599234));
      }
   }

   /// <summary>
   /// The line-ending array (/LE), or null.
   /// </summary>
   private ValueList GetLineEndings()
   {
      return PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029602951))) as ValueList;
   }

   /// <summary>
   /// The line ending at the index (0 begin, 1 end); None when absent or not a known name.
   /// </summary>
   private LineEndingKind GetLineEnding(int index)
   {
      ValueList endings = GetLineEndings();
      NormalizedString name = endings != null && index < endings.Count() ? PdfReader.Resolve(endings[index]) as NormalizedString : null;
      LineEndingKind kind;
      return name != null && Enum.TryParse(name.GetName(), out kind) ? kind : LineEndingKind.None;
   }

   /// <summary>
   /// The PDF name of the line ending with the member name; None for any other text.
   /// </summary>
   private string ParseLineEnding(string name)
   {
      LineEndingKind kind;
      return (Enum.TryParse(name, out kind) ? kind : LineEndingKind.None).ToString();
   }
}
