/*
 * Base class for elements drawn on PDF pages, holding the accessibility settings that
 * CreateTagInfo packs into a ContentTagInfo (its structure attributes) for every marking call. Render and RenderWithin
 * produce a PdfRenderingResult, which converts to and from ElementRenderState so the page index and last
 * rectangle pass both ways. Drawing requests that arrive through IDrawable go to DrawGraphics and
 * DrawShape, which do nothing unless a subclass overrides them. BeginMarking and EndMarking must
 * be called as a pair around drawing, because EndMarking uses the flag that BeginMarking stored.
 */
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
	public abstract class PdfPageElement : PdfElementBase, IDrawable
	{
		#region Debug

		/// <summary>
		/// Null means the element has no tag, and CreateTagInfo then sets both tag-derived
		/// attributes to null.
		/// </summary>
		private ElementTag? tag = null;

		internal ElementTag? GetTag()
		{
			ElementTag? result = this.tag;
			return result;
		}

		internal void SetTag(ElementTag? value)
		{
			this.tag = value;
		}

		private string label = null;

		internal string GetLabel()
		{
			string result = this.label;
			return result;
		}

		internal void SetLabel(string value)
		{
			this.label = value;
		}

		private string language = null;

		internal string GetLanguage()
		{
			string result = this.language;
			return result;
		}

		internal void SetLanguage(string value)
		{
			this.language = value;
		}

		private bool hidden = false;

		internal bool IsHidden()
		{
			bool result = this.hidden;
			return result;
		}

		internal void SetHidden(bool value)
		{
			this.hidden = value;
		}

		#endregion

		#region Inner-Methods

		/// <summary>
		/// Uses c.lastPageIndex as the page index and reads the rectangle through GetX, GetY, GetWidth and GetHeight as X,
		/// Y, width and height; ToRenderState does the reverse, so a round trip keeps the same five
		/// numbers.
		/// </summary>
		internal static PdfRenderingResult ToRenderingResult(ElementRenderState c)
		{
			Rect rectangle = c.lastPageBounds;
			PdfRenderingResult pdfRenderingResult;
			pdfRenderingResult = new PdfRenderingResult(c.lastPageIndex, new RectangleF(rectangle.GetX(), rectangle.GetY(), rectangle.GetWidth(), rectangle.GetHeight()));
			return pdfRenderingResult;
		}

		internal static ElementRenderState ToRenderState(PdfRenderingResult c)
		{
			RectangleF rectangleF = c.PdfPageLastRectangle;
			ElementRenderState state = new ElementRenderState(c.PdfPageLastIndex, new Rect(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height));
			return state;
		}

		/// <summary>
		/// Null gives null and an empty array gives an empty array; otherwise entries map one to
		/// one in the same order.
		/// </summary>
		internal static RectangleF[] ToRectangles(Rect[] c)
		{
			if (c == null)
			{
				return null;
			}
			RectangleF[] array = new RectangleF[c.Length];
			for (int i = 0; i < c.Length; i++)
			{
				array[i] = new RectangleF(c[i].GetX(), c[i].GetY(), c[i].GetWidth(), c[i].GetHeight());
			}
			return array;
		}

		internal abstract PdfRenderingResult Render(IPdfCanvas c);

		#endregion

		PdfExportOptions PdfElementBase.GetExportOptions()
		{
			return DefaultValues.SharedExportOptions;
		}

		internal virtual System.Threading.Tasks.Task RenderAsync(IPdfCanvas c, System.Threading.CancellationToken token)
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}

		internal virtual void DrawGraphics(IPdfCanvas g, float x, float y, int width, int height)
		{
		}

		internal virtual void DrawShape(PdfShape g, float x, float y)
		{
		}

		/// <summary>
		/// Both IDrawable entry points only forward, so subclasses change drawing by overriding
		/// DrawGraphics or DrawShape.
		/// </summary>
		void IDrawable.Draw(IPdfCanvas g, float x, float y, int width, int height)
		{
			this.DrawGraphics(g, x, y, width, height);
		}

		void IDrawable.Draw(PdfShape g, float x, float y)
		{
			this.DrawShape(g, x, y);
		}

		internal PdfRenderingResult RenderWithin(RenderContext c, RectangleF rectangle)
		{
			PageCanvas page = c.GetPage();
			// A current page is required, and the method fails before changing anything when the
			// context has none.
			if (page == null)
			{
				throw new PdfDocumentException(StringResources.sfz(-1029362074));
			}
			page.Draw(this);
			PdfRenderingResult pdfRenderingResult;
			// The returned rectangle is exactly the one passed in; the element's content never
			// changes it.
			pdfRenderingResult = new PdfRenderingResult(page.GetIndex(), rectangle);
			return pdfRenderingResult;
		}

		internal virtual bool IsVisible()
		{
			return true;
		}

		internal virtual bool CanSplit()
		{
			return false;
		}

		#region Tagging Faelds
		/// <summary>
		/// Stores the result of the last BeginMarking for EndMarking, which then resets it, so an
		/// EndMarking with no matching BeginMarking passes false.
		/// </summary>
		private bool isMarked = false;

		internal void BeginMarking(IPdfCanvas c, PdfShape rt)
		{
			this.isMarked = MarkedContentHelper.BeginMarking(this.CreateTagInfo(), c, rt);
		}
		internal void EndMarking(IPdfCanvas c)
		{
			MarkedContentHelper.EndMarking(c, this.isMarked);
			this.isMarked = false;
		}

		/// <summary>
		/// A new object is built on each call, so changes to tag, label, language or hidden show up
		/// in the next marking. Example: with tag TableHeader, isTableHeader is true and attributeOwner and structureType come
		/// from that tag; with no tag, attributeOwner and structureType are null and isTableHeader is false.
		/// </summary>
		internal ContentTagInfo CreateTagInfo()
		{
			ContentTagInfo attributes = new ContentTagInfo();
			attributes.attributeOwner = this.GetTag().HasValue ? StructureUtils.GetAttributeOwner((TagName)this.GetTag().Value) : null;
			attributes.structureType = this.GetTag() == null ? null : StructureUtils.GetStructureTypeName((TagName)this.GetTag().Value);
			attributes.isTableHeader = this.GetTag() == ElementTag.TableHeader;
			attributes.alternateText = this.GetLabel();
			attributes.language = this.GetLanguage();
			attributes.isArtifact = this.IsHidden();
			return attributes;
		}

		internal bool TryMark(IPdfCanvas c, PdfShape rt)
		{
			return MarkedContentHelper.IsMarked(this.CreateTagInfo(), c, rt);
		}

		internal MarkedContent GetMarker(PdfShape rt)
		{
			return MarkedContentHelper.CreateMarker(this.CreateTagInfo(), rt);
		}

		internal void ApplyTag(IPdfCanvas c, PdfShape rt)
		{
			MarkedContentHelper.WriteMarkedPoint(this.CreateTagInfo(), c, rt);
		}

		internal void DrawText(TextRun c, PdfShape rt, string text)
		{
			MarkedContentHelper.SetRunText(this.CreateTagInfo(), c, rt, text);
		}

		internal void AppendText(TextRun c, PdfShape rt, string text)
		{
			MarkedContentHelper.AppendRunText(this.CreateTagInfo(), c, rt, text);
		}
		#endregion
	}
}
