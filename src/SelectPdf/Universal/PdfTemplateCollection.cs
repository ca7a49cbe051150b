/*
 * Keeps a document's templates in a TemplateList and hands them out as PdfTemplate objects. The
 * list stores each template's TemplateOptions, and every read (enumeration, the indexer, Header,
 * Footer) casts the entry's Owner back to PdfTemplate. Add creates a template of type Added and
 * appends its options. The Header and Footer setters put a template in the list's Header or Footer
 * slot, force its docking and reinsert it so it is listed only once. The document must not be
 * null, since the constructor reads its internal document.
 */
using SelectPdf.Universal.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents a collection of pdf templates.
    /// </summary>
    public class PdfTemplateCollection : IEnumerable
    {
        internal readonly TemplateList templateList;

        private readonly PdfDocument document;

        internal PdfTemplateCollection(PdfDocument document)
        {
            this.document = document;
            templateList = new TemplateList(document.impl);
        }

        /// <summary>
        /// Returns an enumerator that iterates over all templates.
        /// </summary>
        /// <returns>PdfTemplate</returns>
        public IEnumerator GetEnumerator()
        {
            // Returns the non-generic IEnumerator, so foreach callers receive object items typed
            // as PdfTemplate only after a cast.
            foreach (TemplateOptions item in templateList.Items)
            {
                yield return (PdfTemplate)item.Owner;
            }
        }

        /// <summary>
        /// Gets a template at a specified position in the collection.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Pdf template</returns>
        public PdfTemplate this[int index]
        {
            get
            {
                // Valid indexes run from 0 to Count - 1; with 3 templates, index 3 or -1 throws
                // PdfDocumentException.
                if (index >= 0 && index < templateList.Items.Count)
                {
                    return (PdfTemplate)templateList.Items[index].Owner;
                }

                throw new PdfDocumentException(StringResources.GetString(-1029299630));
            }
        }

        /// <summary>
        /// Gets the number of templates in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return templateList.Items.Count;
            }
        }

        /// <summary>
        /// Gets or sets the header template to be applied on first position of each page.
        /// </summary>
        public PdfTemplate Header
        {
            get
            {
                if (templateList.Header != null)
                {
                    return (PdfTemplate)templateList.Header.Owner;
                }

                return null;
            }
            set
            {
                // Assigning null only clears the Header slot; nothing is removed from the list in
                // that case.
                templateList.Header = value?.templateOptions;
                if (value != null)
                {
                    // Removed first so a template already added through Add is not listed twice
                    // after the insert; Docking is set through the property so the element's
                    // layout style is updated too.
                    templateList.Items.Remove(value.templateOptions);
                    value.Docking = PdfTemplateDocking.Top;
                    // Insert is called with true for the header; the footer setter passes false.
                    templateList.Insert(value.templateOptions, true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the footer template to be applied on last position of each page.
        /// </summary>
        public PdfTemplate Footer
        {
            get
            {
                if (templateList.Footer != null)
                {
                    return (PdfTemplate)templateList.Footer.Owner;
                }

                return null;
            }
            set
            {
                // Mirrors Header, with bottom docking and false passed to Insert; null only clears
                // the Footer slot.
                templateList.Footer = value?.templateOptions;
                if (value != null)
                {
                    templateList.Items.Remove(value.templateOptions);
                    value.Docking = PdfTemplateDocking.Bottom;
                    templateList.Insert(value.templateOptions, false);
                }
            }
        }

        /// <summary>
        /// Adds a new template to the collection.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns>Pdf template</returns>
        public PdfTemplate Add(float width, float height)
        {
            // The drawable starts at the origin with the given size, so Add(500, 50) makes bounds
            // (0, 0, 500, 50); type Added gets no docking from the template constructor.
            PdfTemplate pdfTemplate = new PdfTemplate(new Drawable(new Rect(0f, 0f, width, height)), TemplateOptions.TemplateType.Added, document);
            templateList.Items.Add(pdfTemplate.templateOptions);
            return pdfTemplate;
        }

        /// <summary>
        /// Adds a new template to the collection.
        /// </summary>
        /// <param name="bounds">The template bounds.</param>
        /// <returns>Pdf template</returns>
        public PdfTemplate Add(RectangleF bounds)
        {
            // Same as the size overload, but keeps the caller's X and Y instead of placing the
            // template at the origin.
            PdfTemplate pdfTemplate = new PdfTemplate(new Drawable(new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height)), TemplateOptions.TemplateType.Added, document);
            templateList.Items.Add(pdfTemplate.templateOptions);
            return pdfTemplate;
        }
    }
}
