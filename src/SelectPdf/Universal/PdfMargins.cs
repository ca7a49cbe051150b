/*
 * Holds four page margins as floats, set either all at once or side by side, with plain get/set
 * properties over private fields. The page collection copies these values into its own inset
 * object when it adds or inserts a page. A page builds a fresh instance from its stored insets on
 * every read, so the two never share an object. Empty hands out a new instance on every call.
 */
namespace SelectPdf.Universal {
    /// <summary>
    /// Represents a class that is used to set page margins.
    /// </summary>
    public partial class PdfMargins {

        /// <summary>
        /// The margin left.
        /// </summary>
        float _left;

        /// <summary>
        /// The margin right.
        /// </summary>
        float _right;

        /// <summary>
        /// The margin top.
        /// </summary>
        float _top;

        /// <summary>
        /// The margin bottom.
        /// </summary>
        float _bottom;

        /// <summary>
        /// Margins of 0 on every side.
        /// </summary>
        public PdfMargins() : this(0f) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfMargins"/> class.
        /// </summary>
        /// <param name="all">The margin for all sides.</param>
        public PdfMargins(float all) {
            // All four sides receive the same value through the setters. For example,
            // PdfMargins(20) gives Left, Right, Top and Bottom each 20.
            Left = all; Right = all; Top = all; Bottom = all;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfMargins"/> class.
        /// </summary>
        /// <param name="left">The margin left.</param>
        /// <param name="right">The margin right.</param>
        /// <param name="top">The margin top.</param>
        /// <param name="bottom">The margin bottom.</param>
        public PdfMargins(float left, float right, float top, float bottom) {
            // The arguments come in the order left, right, top, bottom, not the top, right,
            // bottom, left order used by CSS. Swapping them silently mixes up the sides.
            Left = left; Right = right; 
            Top = top; Bottom = bottom;
        }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>The left margin.</value>
        public float Left {
            get {
                return _left;
            }
            set {
                _left = value;
            }
        }

        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>The right margin.</value>
        public float Right {
            get {
                return _right;
            }
            set {
                _right = value;
            }
        }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>The top margin.</value>
        public float Top {
            get {
                return _top;
            }
            set {
                _top = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom.
        /// </summary>
        /// <value>The bottom margin.</value>
        public float Bottom {
            get {
                return _bottom;
            }
            set {
                _bottom = value;
            }
        }

        /// <summary>
        /// Represents no margins.
        /// </summary>
        public static PdfMargins Empty {
            get {
                // A new object is built on every call. A caller that changes the returned margins
                // never changes what later callers of Empty receive.
                return new PdfMargins();
            }
        }
    }
}
