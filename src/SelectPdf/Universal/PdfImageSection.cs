/*
 * Keeps an image for a section element in a private in-memory stream, so the caller's file or
 * stream is no longer needed after construction. Both constructors store the rectangle in points
 * and then load the image bytes. Any failure while loading is turned into an HtmlToPdfException
 * that carries only the cause's message. Transparency starts at 100 and can be changed at any time
 * before drawing. DrawSection passes the stored stream, rectangle, X scale, transparency and the
 * element's export options to the image renderer.
 */
using System;
using System.IO;

namespace SelectPdf.Universal {
    /// <summary>
    /// Represents a class that is used to add/render a image section.
    /// </summary>
    public class PdfImageSection : PdfSectionElement {

        /// <summary>
        /// The image stream.
        /// </summary>
        Stream _imageStream = null;

        /// <summary>
        /// The transparency.
        /// </summary>
        int _transparency = 100;

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfImageSection"/> class.
        /// </summary>
        /// <remarks>
        /// Provide the width/height and define your own transparency settings.
        /// </remarks>
        /// <param name="x">The x-coordinate in points of the rectangle.</param>
        /// <param name="y">The y-coordinate in points of the rectangle.</param>
        /// <param name="width">The width in points of the rectangle.</param>
        /// <param name="height">The height in points of the rectangle.</param>
        /// <param name="fileName">The the file name of the image.</param>
        public PdfImageSection(float x, float y, float width, float height, string fileName) {
            X = x; Y = y; Width = width; Height = height;
            try {
                // ReadAllBytes reads the whole file at once, so the file is closed before the
                // constructor returns. A null, missing or unreadable path ends up in the catch
                // below.
                _imageStream = new MemoryStream(File.ReadAllBytes(fileName));
            } catch (Exception e) {
                // Only the inner exception's message is kept; its type and stack are not attached
                // to the new exception.
                throw new HtmlToPdfException(string.Format("Error adding PdfImageSection. {0}", e.Message));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfImageSection"/> class.
        /// </summary>
        /// <remarks>
        /// Provide the width/height and define your own transparency settings.
        /// </remarks>
        /// <param name="x">The x-coordinate in points of the rectangle.</param>
        /// <param name="y">The y-coordinate in points of the rectangle.</param>
        /// <param name="width">The width in points of the rectangle.</param>
        /// <param name="height">The height in points of the rectangle.</param>
        /// <param name="imageStream">The image stream.</param>
        public PdfImageSection(float x, float y, float width, float height, Stream imageStream) {
            X = x; Y = y; Width = width; Height = height;
            // A null stream is rejected before the copy with a fixed message. Without this check,
            // the null call would still be caught below, but with a different message.
            if (imageStream == null) {
                throw new HtmlToPdfException(
                    string.Format("Error adding PdfImageSection."));
            }
            try {
                // CopyTo reads from the caller's current position to the end, so a stream that was
                // already partly read gives only its remaining bytes. The caller's stream is left
                // at its end and is not closed here.
                MemoryStream copy = new MemoryStream();
                imageStream.CopyTo(copy);
                // After CopyTo the copy's position sits at its end, so it is rewound here to let
                // the renderer read from the first byte.
                copy.Position = 0;
                _imageStream = copy;                
            } catch (Exception e) {
                throw new HtmlToPdfException(string.Format(
                    "Error embeding image section. {0}", e.Message));
            }
        }

        /// <summary>
        /// Gets the image stream.
        /// </summary>
        /// <value>The image stream.</value>
        public Stream ImageStream {
            get {
                // The internal copy itself is returned, not a new stream. Reading from it moves
                // the same position that DrawSection later hands to the renderer.
                return _imageStream;
            }
        }

        /// <summary>
        /// Gets or sets the transparency, a value between 0-100.
        /// </summary>
        /// <value>The transparency. A value between 0-100 percent.</value>
        public int Transparency { 
            get {
                return _transparency;
            }
            set {
                // The value is stored as given and reaches the renderer unchanged in DrawSection.
                _transparency = value;
            }
        }

        /// <summary>
        /// Renders the PdfSection element.
        /// </summary>
        /// <param name="pdfContext">The pdf context.</param>
        /// <param name="pdfGraphicsScaleX">The PDF graphics scale x.</param>
        /// <param name="pdfGraphicsScaleY">The PDF graphics scale y.</param>
        /// <param name="splittedXIndex">The splitted x index.</param>
        /// <param name="splittedYIndex">The splitted y index.</param>
        /// <param name="forceNoClip">If set to <c>true</c> no clipping is performed.</param>        
        internal override void DrawSection(IPdfCanvas pdfContext, float pdfGraphicsScaleX, 
            float pdfGraphicsScaleY, int splittedXIndex, int splittedYIndex, bool forceNoClip) {
            // render image section
            ImageRenderer.RenderFromImage(pdfContext, _imageStream, X, Y, Width, Height,
                pdfGraphicsScaleX, _transparency, ((PdfElementBase)this).GetExportOptions());
        }
    }
}
