internal sealed partial class ShapeAnnotation : MarkupAnnotation
{
   private PdfReader reader;

   private BorderFormat border = new BorderFormat();

   private ValueList values;

   private bool isClosed;

   private float opacity;

   private ImageSettings borderEffect;

   internal ShapeAnnotation(PropertyBag properties, PdfReader pdfReader, Rect bounds, string content)
      : base(properties, pdfReader)
   {
      // The base constructor has already run when this check throws.
      if (content == null)
      {
         throw new System.NullReferenceException(StringLookup.sfz(-1029600055));
      }

      LoadFrom(properties);
      reader = pdfReader;
      // Sets the text field inherited from the base class rather than the Text property that
      // LineAnnotation uses.
      text = content;
      // The border effect is read from the same properties that were passed to the base
      // constructor.
      borderEffect = new ImageSettings(properties);
   }

   public ReviewCollection ReviewHistory
   {
      get
      {
         if (reviewHistoryCache == null)
         {
            // Created on first read and then reused. Passing true selects review history, while
            // Comments passes false.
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

   public BorderFormat Border
   {
      get
      {
         // Each read replaces the field with what GetBorder() returns, so a value stored by the setter
         // is kept only if GetBorder reports it back.
         border = GetBorder();
         return border;
      }
      set
      {
         border = value;
         // Uses the same dictionary key that LineAnnotation.LineBorder writes.
         GetDictionary().Set(StringLookup.sfz(-1029601496), border);
         OnPropertyChanged(StringLookup.sfz(-1029598128));
      }
   }

   public ImageSettings BorderEffect
   {
      get => borderEffect;
      set
      {
         borderEffect = value;
         if (value == null)
         {
            throw new System.NullReferenceException(StringLookup.sfz(-1029601481));
         }

         // The new effect goes into the dictionary under its own key before OnPropertyChanged is told of the
         // change.
         GetDictionary().Set(StringLookup.sfz(-1029666711), borderEffect);
         OnPropertyChanged(StringLookup.sfz(-1029601481));
      }
   }
}
