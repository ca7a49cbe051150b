/*
 * Holds the text, font, alignment, spacing, colors and transparency of one positioned text block
 * and serves them to the renderer through the explicit ITextElement methods. DrawSection passes
 * the whole object to ImageRenderer.DrawText along with a position, and the renderer reads values
 * back through those interface members. There, empty colors become a default fore color and no
 * back color, and the layout is rebuilt from the current fields on each request. Page number and
 * total pages are plain internal slots filled from outside through SetPageNumber and
 * SetTotalPages. The constructor turns on font embedding when the text contains any non-ASCII
 * character.
 */
using System.Text;
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
    /// <summary>
    /// A text section with specific horizontal and vertical text alignment that can be placed on a PdfTemplate.
    /// Also, it can be custom positioned on all pages without a template.
    /// </summary>
    public class PdfTextSection : PdfSectionElement, ITextElement, PdfElementBase
    {
        private string text;

        private PdfFont font;

        private PdfTextHorizontalAlign horizontalAlign;

        private PdfTextVerticalAlign verticalAlign;

        /// <summary>
        /// Empty rather than null means unset; the color setters map null to Empty so the IsEmpty
        /// checks below never meet null.
        /// </summary>
        private PdfColor foreColor = PdfColor.Empty;

        private PdfColor backColor = PdfColor.Empty;

        private bool rightToLeft;

        private float characterSpacing;

        private float wordSpacing;

        /// <summary>
        /// -1 is the stored value until Leading is set; it is passed unchanged to the layout and to
        /// GetLeading, so what -1 means is up to those consumers.
        /// </summary>
        private float leading = -1f;

        private float direction;

        /// <summary>
        /// Also starts at -1 and is handed out unchanged through GetTextRise.
        /// </summary>
        private float textRise = -1f;

        private bool embedFont;

        /// <summary>
        /// Starts at 100, which the Transparency documentation describes as solid.
        /// </summary>
        private int transparency = 100;

        /// <summary>
        /// 0 until SetPageNumber is called; the renderer reads it through
        /// ITextElement.GetPageNumber, and totalPages works the same way.
        /// </summary>
        private int pageNumber;

        private int totalPages;

        /// <summary>
        /// pageIndex and pageCount are not used here; page values reach the renderer through
        /// GetPageNumber and GetTotalPages instead.
        /// </summary>
        internal override void DrawSection(IPdfCanvas canvas, float x, float y, int pageIndex, int pageCount, bool measure)
        {
            ImageRenderer.DrawText(canvas, this, x, y, measure);
        }

        string ITextElement.GetText()
        {
            return text;
        }

        float ITextElement.GetX()
        {
            return X;
        }

        float ITextElement.GetY()
        {
            return Y;
        }

        float ITextElement.GetWidth()
        {
            return Width;
        }

        float ITextElement.GetHeight()
        {
            return Height;
        }

        float ITextElement.GetLeading()
        {
            return leading;
        }

        float ITextElement.GetTextRise()
        {
            return textRise;
        }

        float ITextElement.GetDirection()
        {
            return direction;
        }

        FontBase ITextElement.GetFont(bool embed)
        {
            // Returns null when there is no font or the font has no font object; the embed flag
            // comes from the caller, not from the EmbedFont field.
            if (font == null || font.GetFontObject() == null)
            {
                return null;
            }

            return font.GetFontObject(embed);
        }

        ColorValue ITextElement.GetForeColor()
        {
            // An unset fore color falls back to NodeKey's default color, so the renderer always
            // gets a fore color value.
            if (foreColor.IsEmpty)
            {
                return NodeKey.GetDefaultColor();
            }

            return foreColor.GetNativeColor();
        }

        ColorValue? ITextElement.GetBackColor()
        {
            // An unset back color yields null, meaning no background value is supplied.
            if (backColor.IsEmpty)
            {
                return null;
            }

            return backColor.GetNativeColor();
        }

        LayoutData ITextElement.GetLayout()
        {
            // Built anew on every call, so alignment or spacing changes made after construction
            // are seen on the next layout request.
            return CreateLayout();
        }

        int ITextElement.GetPageNumber()
        {
            return GetPageNumber();
        }

        int ITextElement.GetTotalPages()
        {
            return GetTotalPages();
        }

        int ITextElement.GetTransparency()
        {
            return transparency;
        }

        internal int GetPageNumber()
        {
            return pageNumber;
        }

        internal void SetPageNumber(int value)
        {
            pageNumber = value;
        }

        internal int GetTotalPages()
        {
            return totalPages;
        }

        internal void SetTotalPages(int value)
        {
            totalPages = value;
        }

        private LayoutData CreateLayout()
        {
            // The alignment enums are cast directly, so the public and internal alignment enums
            // must share numeric values; Text is read through the property at call time.
            return LayoutFactory.Create((TextAlignment)horizontalAlign, (VerticalAlignment)verticalAlign, rightToLeft, characterSpacing, wordSpacing, leading, Text);
        }

        /// <summary>
        /// Gets or sets the text horizontal alignment.
        /// </summary>
        public PdfTextHorizontalAlign HorizontalAlign
        {
            get
            {
                return horizontalAlign;
            }
            set
            {
                horizontalAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the text vertical alignment.
        /// </summary>
        public PdfTextVerticalAlign VerticalAlign
        {
            get
            {
                return verticalAlign;
            }
            set
            {
                verticalAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text is rendered right to left. Default is false.
        /// </summary>
        public bool RightToLeft
        {
            get
            {
                return rightToLeft;
            }
            set
            {
                rightToLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets the character spacing. This parameter adjusts the spacing between characters. 
        /// Normal spacing is 0.  Negative values are allowed, but may result in overlapping text.  
        /// Default: 0.
        /// </summary>
        public float CharacterSpacing
        {
            get
            {
                return characterSpacing;
            }
            set
            {
                characterSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the word spacing parameter. Only applicable to single-byte encodings. 
        /// Normal spacing is 0.  Negative values are allowed, but may result in overlapping text.
        /// Default: 0.
        /// </summary>
        public float WordSpacing
        {
            get
            {
                return wordSpacing;
            }
            set
            {
                wordSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the leading parameter (space between two line bases). Default: 1.2x.
        /// </summary>
        public float Leading
        {
            get
            {
                return leading;
            }
            set
            {
                leading = value;
            }
        }

        /// <summary>
        /// Gets or sets the direction parameter (text direction).
        /// Default: 0.
        /// </summary>
        public float Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Gets or sets the text rise (in units of text space).
        /// </summary>
        public float TextRise
        {
            get
            {
                return textRise;
            }
            set
            {
                textRise = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color of the text section. 
        /// Default: Transparent.
        /// </summary>
        public PdfColor BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                // A null assignment is stored as Empty so the field is never null; ForeColor below
                // does the same.
                backColor = value ?? PdfColor.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the foreground (text) color of the text section.
        /// Default: Black (C0 M0 Y0 K100). 
        /// </summary>
        public PdfColor ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value ?? PdfColor.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the text of this section.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Gets or sets the font that is used when displaying the text.
        /// </summary>
        public PdfFont Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the font that is used when displaying the text have to be embedded in PDF file. Default: false.
        /// </summary>
        public bool EmbedFont
        {
            get
            {
                return embedFont;
            }
            set
            {
                embedFont = value;
            }
        }

        /// <summary>
        /// Gets or sets the transparency level of the text section. This is a value between 0 and 100. A value of 0 means that the text 
        /// section is 100 % transparent (invisible). A value of 100 means that the text section is 0% transparent (solid).
        /// Default: 100.
        /// </summary>
        public int Transparency
        {
            get
            {
                return transparency;
            }
            // Stored as given; the setter does not limit it to the 0 to 100 range.
            set
            {
                transparency = value;
            }
        }

        /// <summary>
        /// Creates a new PDF section with text. 
        /// </summary>
        /// <remarks>
        /// PdfTextSection texts are not added to a PdfTemplate, but are added to all PDFs regardless of the template size or end of page.
        /// </remarks>
        /// <param name="x">The horizontal coordinates (in points) of the rectangle that defines this text section.</param>
        /// <param name="y">The vertical coordinates (in points) of the rectangle that defines this text section.</param>
        /// <param name="width">The width (in points) of the rectangle that defines this text section.</param>
        /// <param name="height">The height (in points) of the rectangle that defines this text section.</param>
        /// <param name="text">The text of the text section.</param>
        /// <param name="font">The font that is used when displaying text in this text section.</param>
        /// <param name="color">The color of the text section.</param>
        public PdfTextSection(float x, float y, float width, float height, string text, PdfFont font, PdfColor color)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            Text = text;
            // The font goes straight into the field, while ForeColor goes through its setter so a
            // null color becomes Empty.
            this.font = font;
            ForeColor = color;
            // The UTF-8 byte count exceeds the char count whenever the text holds a character
            // above U+007F: "Page 1" is 6 bytes for 6 chars and leaves EmbedFont unchanged, while
            // "Café" is 5 bytes for 4 chars and turns it on. This check only ever turns embedding
            // on and is not rerun when Text changes later.
            if (!string.IsNullOrEmpty(text) && Encoding.UTF8.GetByteCount(text) != text.Length)
            {
                EmbedFont = true;
            }
        }
    }
}
