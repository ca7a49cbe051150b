/*
 * The members of PdfCanvas that its pages and templates fill in: the document the canvas belongs
 * to, the content object behind it and the native canvas that elements are drawn on. AddAsync
 * adds an element as Add does and hands back the result as a task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SelectPdf.Universal
{
	public abstract partial class PdfCanvas
	{
		/// <summary>
		/// The document the canvas belongs to, or null.
		/// </summary>
		internal abstract PdfDocument CanvasDocument { get; }

		/// <summary>
		/// The page content or the template options behind the canvas.
		/// </summary>
		internal abstract ContentBase Content { get; }

		/// <summary>
		/// The native canvas that elements are drawn on, or null when there is none.
		/// </summary>
		internal abstract IPdfCanvas Canvas { get; }

		/// <summary>
		/// How deeply the canvas is nested in other canvases; 0 unless a subclass says otherwise.
		/// </summary>
		internal virtual int NestingLevel
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Adds the element asynchronously in PDF page.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="cancellationToken">Cancels the call before the element is added.</param>
		public Task<PdfRenderingResult> AddAsync(PdfPageElement element, CancellationToken cancellationToken)
		{
			// The element is added at once, as Add does; a failure comes back in the task rather
			// than as a synchronous throw.
			if (cancellationToken.IsCancellationRequested)
				return Task.FromCanceled<PdfRenderingResult>(cancellationToken);
			try
			{
				return Task.FromResult(Add(element));
			}
			catch (Exception e)
			{
				return HtmlToPdf.FaultedTask<PdfRenderingResult>(e);
			}
		}
	}
}
