/*
 * Yields a renderer for each HTML section in the header's or the footer's element list and skips
 * other element types. GetOrCreateRenderer runs lazily, one section at a time, as the caller
 * iterates.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace SelectPdf.Universal
{
    public partial class HtmlToPdf : IHtmlConverter, PdfElementBase
    {
        private IEnumerable<SectionRenderer> GetSectionsToConvert(bool isHeader)
        {
            List<PdfSectionElement> list;

            if (isHeader)
                list = Header.elements;
            else
                list = Footer.elements;

            // A List<T> changed while this enumeration is in progress makes the next step throw
            // InvalidOperationException.
            foreach (var element in list)
            {
                var section = element as PdfHtmlSection;

                if (section == null)
                    continue;

                yield return section.GetOrCreateRenderer();
            }
        }
    }
}
