/*
 * An RGB color that PdfColor converts to and from. The default value is the empty color, which
 * stands for "no color"; every color made by FromArgb is opaque and not empty, black included.
 */
namespace SelectPdf.Universal.Drawing
{
	/// <summary>
	/// An RGB color.
	/// </summary>
	public struct Color
	{
		/// <summary>
		/// The empty color.
		/// </summary>
		public static readonly Color Empty = new Color();

		/// <summary>
		/// False only for the empty color.
		/// </summary>
		private readonly bool hasValue;

		private Color(byte red, byte green, byte blue)
		{
			this.R = red;
			this.G = green;
			this.B = blue;
			this.hasValue = true;
		}

		/// <summary>
		/// Creates an opaque color from red, green and blue values, each 0 to 255; other values
		/// keep their low 8 bits.
		/// </summary>
		public static Color FromArgb(int red, int green, int blue)
		{
			return new Color((byte)red, (byte)green, (byte)blue);
		}

		/// <summary>
		/// Red component.
		/// </summary>
		public byte R { get; }

		/// <summary>
		/// Green component.
		/// </summary>
		public byte G { get; }

		/// <summary>
		/// Blue component.
		/// </summary>
		public byte B { get; }

		/// <summary>
		/// Whether this is the empty color.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return !this.hasValue;
			}
		}
	}
}
