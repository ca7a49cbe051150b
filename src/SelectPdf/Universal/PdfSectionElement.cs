/*
 * Base for positioned sections that subclasses draw through DrawSection. X and Y start at 0, and
 * Width and Height start at -1 until they are set. The setters store any value without checks.
 * GetElements returns null unless a subclass overrides it, so callers must allow for null rather
 * than an empty list.
 */
using System.Collections.Generic;

namespace SelectPdf.Universal
{
	public abstract class PdfSectionElement : PdfElementBase
	{
		#region Properties

		private float x = 0f;

		public float X
		{
			get
			{
				float result = this.x;
				return result;
			}
			set
			{
				this.x = value;
			}
		}

		private float y = 0f;

		public float Y
		{
			get
			{
				float result = this.y;
				return result;
			}
			set
			{
				this.y = value;
			}
		}

		private float width = -1f;

		public float Width
		{
			get
			{
				float result = this.width;
				return result;
			}
			set
			{
				this.width = value;
			}
		}

		private float height = -1f;

		public float Height
		{
			get
			{
				float result = this.height;
				return result;
			}
			set
			{
				this.height = value;
			}
		}
		#endregion

		#region Inner-Methods

		internal abstract void DrawSection(IPdfCanvas g, float x, float y, int width, int height, bool avoidCutText);

		internal virtual IList<IRenderItem> GetElements()
		{
			return null;
		}
		#endregion

		#region Construction Methods

		protected PdfSectionElement()
		{
		}
		#endregion

		PdfExportOptions PdfElementBase.GetExportOptions()
		{
			return DefaultValues.SharedExportOptions;
		}
	}
}
