/*
 * Describes a PDF jump target by wrapping a PageLayoutBuilder built from a page's page object, and
 * exposes its location, zoom and fit mode as public properties that read and write through that
 * builder. The three public constructors reject a null page, build the builder and rethrow any
 * failure as a PdfDocumentException. Setting Page replaces the builder, so the current location,
 * zoom and fit mode are copied across to the new one. Two private maps translate between the
 * public PdfDestinationFitMode and the internal DestinationFit values.
 */
using System;
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
	/// <summary>  
	/// A location or a view to which a PDF must navigate to.  
	/// </summary>  
	public class PdfDestination
	{
		/// <summary>
		/// The page returned by Page; the builder is given only the page's page object, so this
		/// reference is kept separately.
		/// </summary>
		private PdfPage m_page;
		/// <summary>
		/// Holds the location, zoom and fit mode; every public property goes through GetState, so
		/// this must be set before any of them is used.
		/// </summary>
		private PageLayoutBuilder m_pdfDestination;

		#region Constructors  

		/// <summary>  
		/// Initializes a new instance of the <see cref="PdfDestination" /> class with the specified <paramref name="page" />.  
		/// </summary>  
		/// <param name="page">The page to create the PDF destination for.</param>  
		public PdfDestination(PdfPage page)
		{
			if (page == null)
			{
				throw new PdfDocumentException(StringResources.GetString(-1029298304));
			}

			m_page = page;

			// set the location and fit view  
			try
			{
				// The builder gets only the page object here, so whatever location and fit the
				// builder starts with become this destination's defaults.
				SetState(new PageLayoutBuilder(page.content.GetPageObject()));
			}
			catch (Exception ex)
			{
				// Any failure while building the state is rethrown with the original message
				// formatted into the text; the original exception is not attached as the inner
				// exception.
				throw new PdfDocumentException(String.Format(StringResources.GetString(-1029298215), ex.Message));
			}
		}

		/// <summary>  
		/// Initializes a new instance of the <see cref="PdfDestination" /> class with the specified <paramref name="page" />, <paramref name="x" /> and <paramref name="y" /> coordinates.  
		/// </summary>  
		/// <param name="page">The page to create the PDF destination for.</param>  
		/// <param name="x">The x coordinate of the location to which a PDF must navigate to.</param>  
		/// <param name="y">The y coordinate of the location to which a PDF must navigate to.</param>  
		public PdfDestination(PdfPage page, float x, float y)
		{
			if (page == null)
			{
				throw new PdfDocumentException(StringResources.GetString(-1029298304));
			}

			m_page = page;

			// set the location and fit view  
			try
			{
				SetState(new PageLayoutBuilder(page.content.GetPageObject(), new FloatPoint(x, y)));
			}
			catch (Exception ex)
			{
				throw new PdfDocumentException(String.Format(StringResources.GetString(-1029298215), ex.Message));
			}
		}

		/// <summary>  
		/// Initializes a new instance of the <see cref="PdfDestination" /> class with the specified <paramref name="page" />, <paramref name="x" /> and <paramref name="y" /> coordinates and a fit mode.   
		/// </summary>  
		/// <param name="page">The page to create the PDF destination for.</param>  
		/// <param name="x">The x coordinate of the location to which a PDF must navigate to.</param>  
		/// <param name="y">The y coordinate of the location to which a PDF must navigate to.</param>  
		/// <param name="fitMode">A value of fit mode.</param>  
		public PdfDestination(PdfPage page, float x, float y, PdfDestinationFitMode fitMode)
		{
			if (page == null)
			{
				throw new PdfDocumentException(StringResources.GetString(-1029298304));
			}

			m_page = page;

			// set the location and fit view  
			try
			{
				SetState(new PageLayoutBuilder(page.content.GetPageObject(), new FloatPoint(x, y)));
				// The fit mode is applied after the builder exists. PdfDestinationFitMode.None is
				// mapped to DestinationFit.Location, so the point given above stays in use.
				GetState().SetFitMode(ToDestinationFit(fitMode));
			}
			catch (Exception ex)
			{
				throw new PdfDocumentException(String.Format(StringResources.GetString(-1029298215), ex.Message));
			}
		}
		#endregion

		/// <summary>
		/// Takes the builder as given and does not build one from the page, and it does no null
		/// checks.
		/// </summary>
		internal PdfDestination(PdfPage page, PageLayoutBuilder pdfDestination)
		{
			m_page = page;
			SetState(pdfDestination);
		}

		#region Properties.Internal  

		/// <summary>  
		/// Gets the pdf destination object.  
		/// </summary>  
		internal PageLayoutBuilder GetState()
		{
			return m_pdfDestination;
		}

		private void SetState(PageLayoutBuilder value)
		{
			// set the value  
			m_pdfDestination = value;
		}
		#endregion

		#region Properties.Public  

		/// <summary>  
		/// Gets or sets the destination in the form of a point.  
		/// </summary>  
		public PointF Location
		{
			get
			{ return new PointF(GetState().GetLocation().GetX(), GetState().GetLocation().GetY()); }
			// Replaces the whole location with a new FloatPoint made from both coordinates of the
			// PointF.
			set
			{ GetState().SetLocation(new FloatPoint(value.X, value.Y)); }
		}

		/// <summary>  
		/// Gets or sets the x coordinate of the location to which a PDF must navigate to.  
		/// </summary>  
		public float X
		{
			get
			{
				return GetState().GetLocation().GetX();
			}
			set
			{
				// get the location and set only the x part of it  
				FloatPoint location = GetState().GetLocation();
				// Keeps the current Y and changes only X; for example a location of (10, 20) with
				// X set to 50 becomes (50, 20).
				GetState().SetLocation(new FloatPoint(value, location.GetY()));
			}
		}

		/// <summary>  
		/// Gets or sets the y coordinate of the location to which a PDF must navigate to.  
		/// </summary>  
		public float Y
		{
			get
			{
				return GetState().GetLocation().GetY();
			}

			set
			{
				// get the location and set only the y part of it  
				FloatPoint location = GetState().GetLocation();
				// Keeps the current X and changes only Y, building a new point as the X setter
				// does.
				GetState().SetLocation(new FloatPoint(location.GetX(), value));
			}
		}

		/// <summary>  
		/// Sets the x and y coordinates of the location to which a PDF must navigate to.  
		/// </summary>  
		/// <param name="x">The x coordinate of the location to which a PDF must navigate to.</param>  
		/// <param name="y">The y coordinate of the location to which a PDF must navigate to.</param>  
		public void SetLocation(float x, float y)
		{
			GetState().SetLocation(new FloatPoint(x, y));
		}

		/// <summary>  
		/// Gets or sets the zoom factor. The value range is 0 - 1000. This value is applied if FitMode is None.  
		/// </summary>  
		public int ZoomFactor
		{
			get
			{
				// The builder stores zoom as a fraction, so it is scaled to a percentage; 1.5
				// gives 150, and the int cast truncates, so 1.234 gives 123.
				return (int)(GetState().GetZoom() * 100f);
			}
			set
			{
				// Dividing by 100f keeps the fraction; integer division would turn 150 into 1
				// instead of 1.5. No range check is made here.
				GetState().SetZoom(value / 100f);
			}
		}

		/// <summary>  
		/// Gets or sets the page.  
		/// </summary>  
		public PdfPage Page
		{
			get { return m_page; }
			set
			{
				// The null check runs before m_page or the state changes, so a rejected value
				// leaves the destination as it was.
				if (value == null)
				{
					throw new PdfDocumentException(StringResources.GetString(-1029298203));
				}

				m_page = value;

				// set this page in inner pdf destination  
				// save vars  
				FloatPoint location = GetState().GetLocation();
				float zoomFactor = GetState().GetZoom();
				DestinationFit fitMode = GetState().GetFitMode();

				SetState(new PageLayoutBuilder(value.content.GetPageObject(), location));
				GetState().SetZoom(zoomFactor);
				GetState().SetFitMode(fitMode);
			}
		}

		/// <summary>  
		/// Gets or sets the fit mode of this destination.  
		/// </summary>  
		/// <remarks>The FitMode property is related with ZoomFactor property. If the FitMode is not PdfDestinationFitMode.None, ZoomFactor is not applied.</remarks>  
		public PdfDestinationFitMode FitMode
		{
			get
			{
				return ToFitMode(GetState().GetFitMode());
			}
			set
			{
				GetState().SetFitMode(ToDestinationFit(value));
			}
		}
		#endregion

		#region Methods.Private  

		/// <summary>
		/// Maps each public fit mode to its internal value; None and any unlisted value both become
		/// DestinationFit.Location.
		/// </summary>
		private static DestinationFit ToDestinationFit(PdfDestinationFitMode fitMode)
		{
			// switch and return what is necessary  
			switch (fitMode)
			{
				case PdfDestinationFitMode.EntirePage:
					return DestinationFit.FitToPage;
				case PdfDestinationFitMode.EntirePageWidth:
					return DestinationFit.FitH;
				case PdfDestinationFitMode.EntirePageHeight:
					return DestinationFit.FitV;
				case PdfDestinationFitMode.BoundingBox:
					return DestinationFit.FitB;
				case PdfDestinationFitMode.BoundingBoxWidth:
					return DestinationFit.FitBH;
				case PdfDestinationFitMode.BoundingBoxHeight:
					return DestinationFit.FitBV;
				case PdfDestinationFitMode.None:
					return DestinationFit.Location;
				default:
					return DestinationFit.Location;
			}
		}

		/// <summary>
		/// The inverse of ToDestinationFit: every named mode comes back unchanged after a round
		/// trip, and Location or any other value becomes None.
		/// </summary>
		private static PdfDestinationFitMode ToFitMode(DestinationFit fitMode)
		{
			// switch and return what is necessary  
			switch (fitMode)
			{
				case DestinationFit.FitToPage:
					return PdfDestinationFitMode.EntirePage;
				case DestinationFit.FitH:
					return PdfDestinationFitMode.EntirePageWidth;
				case DestinationFit.FitV:
					return PdfDestinationFitMode.EntirePageHeight;
				case DestinationFit.FitB:
					return PdfDestinationFitMode.BoundingBox;
				case DestinationFit.FitBH:
					return PdfDestinationFitMode.BoundingBoxWidth;
				case DestinationFit.FitBV:
					return PdfDestinationFitMode.BoundingBoxHeight;
				default:
					return PdfDestinationFitMode.None;
			}
		}

		#endregion
	}
}
