/*
 * Wraps a template's options and drawable so callers can size, dock, anchor and layer a reusable
 * page template and draw elements into it. The constructor builds a TemplateOptions that points
 * back at this object and at the document's internal document. It also marks the drawable as
 * foreground and docks headers to the top and footers to the bottom. Almost every public property
 * passes straight through: size, bounds and layering go to the options' Element, while page
 * selection and numbering settings go to the options themselves. Drawing goes through Add, which
 * checks the document state, rejects null elements and then hands off to the canvas rendering.
 */
using SelectPdf.Universal;
using SelectPdf.Universal.Drawing;
using System;
using System.Text;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents a template that can be applied to a pdf document page.
    /// The template can cantain pdf elements on the page (drawings, text, shapes, etc.), pdf canvas elements, and other static vector or image elements.
    /// </summary>
    public class PdfTemplate : PdfCanvas
    {
        /// <summary>
        /// Shared state for this template; PdfTemplateCollection reads it directly to register the
        /// template in its list, and every property here reads or writes through it.
        /// </summary>
        internal readonly TemplateOptions templateOptions;

        /// <summary>
        /// May be null: the constructor and Add both guard for it, so a template can exist without
        /// a document.
        /// </summary>
        private readonly PdfDocument document;

        /// <summary>
        /// Reference to the pdf document.
        /// </summary>
        internal override PdfDocument CanvasDocument
        {
            get
            {
                return document;
            }
        }

        /// <summary>
        /// The pdf template canvas options
        /// </summary>
        internal override ContentBase Content
        {
            get
            {
                return templateOptions;
            }
        }

        /// <summary>
        /// Reference to the underlying pdf template canvas.
        /// </summary>
        internal override IPdfCanvas Canvas
        {
            get
            {
                // Asked of the element on each access rather than cached in this class.
                return templateOptions.Element.GetCanvas();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelectPdf.Universal.PdfTemplate" /> class.
        /// </summary>
        /// <param name="drawable">The template drawable</param>
        /// <param name="type">Type</param>
        /// <param name="document">The pdf document</param>
        internal PdfTemplate(Drawable drawable, TemplateOptions.TemplateType type, PdfDocument document)
        {
            this.document = document;
            // The options receive this template as their first argument; the collection later
            // casts each entry's Owner back to PdfTemplate, which depends on that link.
            templateOptions = new TemplateOptions(this, drawable, type, document?.impl);
            // New templates start in the foreground, so Foreground reads true and Background false
            // until changed.
            drawable.SetForeground(true);
            // Docking is written to the options directly, not through the Docking property, so
            // SetLayoutStyle is not called here; templates of type Added keep whatever docking the
            // options start with.
            if (type == TemplateOptions.TemplateType.Header)
            {
                templateOptions.Docking = DockingMode.Top;
                return;
            }

            if (type == TemplateOptions.TemplateType.Footer)
            {
                templateOptions.Docking = DockingMode.Bottom;
            }
        }

        /// <summary>
        /// A template always reports nesting level 0, whatever elements it holds.
        /// </summary>
        internal override int NestingLevel
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the width of the template.
        /// </summary>
        public float Width
        {
            get
            {
                return templateOptions.Element.GetWidth();
            }
            set
            {
                templateOptions.Element.SetWidth(value);
            }
        }

        /// <summary>
        /// Gets or sets the height of the template.
        /// </summary>
        public float Height
        {
            get
            {
                return templateOptions.Element.GetHeight();
            }
            set
            {
                templateOptions.Element.SetHeight(value);
            }
        }

        /// <summary>
        /// Gets or sets the bounds of the template.
        /// </summary>
        public RectangleF Bounds
        {
            get
            {
                // Converts between the engine's Rect and the public RectangleF field by field, so
                // (10, 20, 500, 40) set through Bounds reads back as (10, 20, 500, 40).
                Rect c = templateOptions.Element.GetBounds();
                return new RectangleF(c.GetX(), c.GetY(), c.GetWidth(), c.GetHeight());
            }
            set
            {
                templateOptions.Element.SetBounds(new Rect(value.X, value.Y, value.Width, value.Height));
            }
        }

        /// <summary>
        /// Gets or sets the template docking. It can be in the top of the page or in the bottom of the page.
        /// Default: Top.
        /// </summary>
        public PdfTemplateDocking Docking
        {
            get
            {
                return (PdfTemplateDocking)templateOptions.Docking;
            }
            set
            {
                // The enum value is cast straight across, so PdfTemplateDocking and DockingMode
                // must share numeric values; both the options and the element's layout style are
                // updated so they stay in step.
                DockingMode dockingMode = (templateOptions.Docking = (DockingMode)value);
                templateOptions.Element.SetLayoutStyle(TemplateOptions.GetLayoutStyle(dockingMode));
            }
        }

        /// <summary>
        /// Gets or sets the template left/center/right anchoring on the top/bottom of the page.
        /// Default: Stretch.
        /// </summary>
        public PdfTemplateAnchoring Anchoring
        {
            get
            {
                return (PdfTemplateAnchoring)templateOptions.Anchoring;
            }
            set
            {
                // Same pattern as Docking, using the anchoring overload of GetLayoutStyle; each
                // setter pushes only its own mode to the element.
                AnchoringMode anchoringMode = (templateOptions.Anchoring = (AnchoringMode)value);
                templateOptions.Element.SetLayoutStyle(TemplateOptions.GetLayoutStyle(anchoringMode));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the template have to be displayed on odd pages.
        /// Default: true.
        /// </summary>
        public bool DisplayOnOddPages
        {
            get
            {
                return templateOptions.DisplayOnOddPages;
            }
            set
            {
                templateOptions.DisplayOnOddPages = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the template have to be displayed on even pages.
        /// Default: true.
        /// </summary>
        public bool DisplayOnEvenPages
        {
            get
            {
                return templateOptions.DisplayOnEvenPages;
            }
            set
            {
                templateOptions.DisplayOnEvenPages = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the template have to be displayed on first page.
        /// Default: true.
        /// </summary>
        public bool DisplayOnFirstPage
        {
            get
            {
                return templateOptions.DisplayOnFirstPage;
            }
            set
            {
                templateOptions.DisplayOnFirstPage = value;
            }
        }

        /// <summary>
        /// Gets or sets the first page number.
        /// Default: 1.
        /// </summary>
        public int FirstPageNumber
        {
            get
            {
                return templateOptions.FirstPageNumber;
            }
            set
            {
                templateOptions.FirstPageNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the total pages offset.
        /// Default: 0.
        /// </summary>
        public int TotalPagesOffset
        {
            get
            {
                return templateOptions.TotalPagesOffset;
            }
            set
            {
                templateOptions.TotalPagesOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the template have to be rendered in foreground. If true, all other content will be behind
        /// this template.
        /// </summary>
        public bool Foreground
        {
            get
            {
                // Foreground and Background share one flag on the element, so setting one changes
                // the other: Background = true is the same as Foreground = false.
                return templateOptions.Element.IsForeground();
            }
            set
            {
                templateOptions.Element.SetForeground(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the template have to be rendered in background. If true, all other content will be in front
        /// of this template.
        /// Default: false.
        /// </summary>
        public bool Background
        {
            get
            {
                return !templateOptions.Element.IsForeground();
            }
            set
            {
                templateOptions.Element.SetForeground(!value);
            }
        }

        /// <summary>
        /// Gets a value indicating if the pdf template is a page prefix. Non null of the template is added to a PDF page prefix collection. 
        /// </summary>
        public string LFN
        {
            get
            {
                return templateOptions.PrefixName;
            }
            set
            {
                // Name and flag are set together: any non-empty name sets IsPrefix to true, while
                // null or empty clears it.
                templateOptions.PrefixName = value;
                templateOptions.IsPrefix = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Adds a pdf page element to the template.
        /// </summary>
        /// <param name="element">PdfPageElement.</param>
        /// <returns>Rendering result.</returns>
        public override PdfRenderingResult Add(PdfPageElement element)
        {
            // A template built without a document skips the state check and goes straight to
            // validation and rendering.
            if (document != null)
            {
                document.impl.CheckState();
            }

            // Validation runs before rendering, so a null element throws before anything reaches
            // the canvas.
            ProcessElement(element);
            return RenderElement(element);
        }

        internal override void ProcessElement(PdfPageElement element)
        {
            // Only null is rejected here; the message comes from the string resources.
            if (element == null)
            {
                throw new PdfDocumentException(StringResources.GetString(-1029294016));
            }
        }
    }
}
