/*
 * A line annotation that writes its border and its begin and end line-ending styles into the
 * annotation dictionary reached through aoak(), then calls ymq with a looked-up key after each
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

      ymq(properties);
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
            reviewHistoryCache = new ReviewCollection(Page, aoak(), true);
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
            commentsCache = new ReviewCollection(Page, aoak(), false);
         }

         return commentsCache;
      }
   }

   public BorderFormat LineBorder
   {
      // The getter reads through aksy() rather than the lineBorder field, so it returns what the
      // dictionary holds.
      get => aksy();
      set
      {
         lineBorder = value;
         aoak().lwx(StringLookup.sfz(-1029601496), lineBorder);
         ymq(StringLookup.sfz(-1029601128));
      }
   }

   public LineEndingKind BeginLineStyle
   {
      get => mij(0);
      set
      {
         // The begin style sits at index 0 and the end style at index 1. Each setter removes only
         // its own index with annx and inserts the new entry there with wre, so [A, B] with a new
         // begin style C becomes [C, B].
         ValueList endings = aksu();
         if (endings == null)
         {
            endings.wre(1, new NormalizedString(LineEndingKind.Square.ToString()));
         }
         else
         {
            endings.annx(0);
         }

         // The enum value is converted by name through mij before it is stored.
         endings.wre(0, new NormalizedString(mij(value.ToString())));
         aoak().lwy(StringLookup.sfz(-1029602951), endings);
         ymq(StringLookup.sfz(-1029599285));
      }
   }

   public LineEndingKind EndLineStyle
   {
      get => mij(1);
      set
      {
         ValueList endings = aksu();
         if (endings == null)
         {
            endings.wre(0, new NormalizedString(LineEndingKind.Square.ToString()));
         }
         else
         {
            endings.annx(1);
         }

         endings.wre(1, new NormalizedString(mij(value.ToString())));
         aoak().lwy(StringLookup.sfz(-1029602951), endings);
         ymq(StringLookup.sfz(-1029599234));
      }
   }

   /// <summary>
   /// The line-ending array (/LE), or null.
   /// </summary>
   private ValueList aksu()
   {
      return PdfReader.ucc(aoak().lwx(StringLookup.sfz(-1029602951))) as ValueList;
   }

   /// <summary>
   /// The line ending at the index (0 begin, 1 end); None when absent or not a known name.
   /// </summary>
   private LineEndingKind mij(int index)
   {
      ValueList endings = aksu();
      NormalizedString name = endings != null && index < endings.wre() ? PdfReader.ucc(endings[index]) as NormalizedString : null;
      LineEndingKind kind;
      return name != null && Enum.TryParse(name.nxf(), out kind) ? kind : LineEndingKind.None;
   }

   /// <summary>
   /// The PDF name of the line ending with the member name; None for any other text.
   /// </summary>
   private string mij(string name)
   {
      LineEndingKind kind;
      return (Enum.TryParse(name, out kind) ? kind : LineEndingKind.None).ToString();
   }
}
