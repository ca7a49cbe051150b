/*
 * An axis-aligned rectangle in double precision, stored as x, y, width and height, with a shared
 * empty value. It can be built from sizes, corner points or raw numbers, converts to integer
 * Insets and float Rect, and compares by left, top, width and height.
 */
using System;

internal partial struct DoubleRect : IFormattable
{
   /// <summary>
   /// Built once by CreateEmpty in the static constructor and copied by the constructors that
   /// receive an empty size.
   /// </summary>
   private static readonly DoubleRect empty;

   internal double x;
   internal double y;
   internal double width;
   internal double height;

   static DoubleRect()
   {
      DoubleRect.empty = DoubleRect.CreateEmpty();
   }

   public DoubleRect(Vector2D2 location, AbsoluteVector2D size)
   {
      // An empty size yields the shared empty rectangle, and the location is ignored.
      if (!size.IsEmpty())
      {
         this.x = location.Horizontal;
         this.y = location.Vertical;
         this.width = size.X;
         this.height = size.Y;
      }
      else
      {
         this = DoubleRect.empty;
      }
   }

   public DoubleRect(double x, double y, double width, double height)
   {
      // A negative width or height throws; zero is allowed.
      if (width < 0.0 || height < 0.0)
      {
         throw new ArgumentException(StringLookup.Get(-1029487817));
      }
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
   }

   public DoubleRect(Vector2D2 point1, Vector2D2 point2)
   {
      // The corners are ordered so the result does not depend on argument order. For example,
      // (5,1) and (2,4) give x 2, y 1, width 3 and height 3.
      this.x = Math.Min(point1.Horizontal, point2.Horizontal);
      this.y = Math.Min(point1.Vertical, point2.Vertical);
      this.width = Math.Max(Math.Max(point1.Horizontal, point2.Horizontal) - this.x, 0.0);
      this.height = Math.Max(Math.Max(point1.Vertical, point2.Vertical) - this.y, 0.0);
   }

   public DoubleRect(AbsoluteVector2D size)
   {
      if (!size.IsEmpty())
      {
         this.x = 0.0;
         this.y = 0.0;
         this.width = size.GetX();
         this.height = size.GetY();
      }
      else
      {
         this = DoubleRect.empty;
      }
   }

   public static implicit operator Insets(DoubleRect rect)
   {
      // The int casts truncate toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
      return new Insets((int) rect.GetLeft(), (int) rect.GetTop(), (int) rect.GetWidth(), (int) rect.GetHeight());
   }

   public static implicit operator Rect(DoubleRect rect)
   {
      return new Rect((float) rect.GetLeft(), (float) rect.GetTop(), (float) rect.GetWidth(), (float) rect.GetHeight());
   }

   public override bool Equals(object obj)
   {
      if (obj == null || !(obj is DoubleRect))
      {
         return false;
      }
      DoubleRect other = (DoubleRect) obj;
      return DoubleRect.AreEqual(this, other);
   }

   public override int GetHashCode()
   {
      if (!this.IsEmpty())
      {
         // Every empty rectangle hashes to 0; otherwise the four values' hashes are XORed.
         return this.GetLeft().GetHashCode() ^ this.GetTop().GetHashCode() ^ this.GetWidth().GetHashCode() ^ this.GetHeight().GetHashCode();
      }
      return 0;
   }

   public static bool operator ==(DoubleRect left, DoubleRect right)
   {
      // Uses double.Equals, so NaN fields compare equal to each other here, unlike with double ==.
      return left.GetLeft().Equals(right.GetLeft()) && left.GetTop().Equals(right.GetTop()) && left.GetWidth().Equals(right.GetWidth()) && left.GetHeight().Equals(right.GetHeight());
   }

   public static bool operator !=(DoubleRect left, DoubleRect right)
   {
      return !(left == right);
   }

   /// <summary>
   /// The empty rectangle: at positive infinity with negative infinite width and height, so it
   /// contains nothing.
   /// </summary>
   private static DoubleRect CreateEmpty()
   {
      DoubleRect result = default(DoubleRect);
      result.x = double.PositiveInfinity;
      result.y = double.PositiveInfinity;
      result.width = double.NegativeInfinity;
      result.height = double.NegativeInfinity;
      return result;
   }

   /// <summary>
   /// The empty rectangle.
   /// </summary>
   internal static DoubleRect GetEmpty()
   {
      return DoubleRect.empty;
   }

   /// <summary>
   /// Whether this is the empty rectangle (negative width).
   /// </summary>
   public bool IsEmpty()
   {
      return this.width < 0.0;
   }

   public double GetLeft()
   {
      return this.x;
   }

   public double GetTop()
   {
      return this.y;
   }

   public double GetWidth()
   {
      return this.width;
   }

   public double GetHeight()
   {
      return this.height;
   }

   /// <summary>
   /// Two empty rectangles are equal; otherwise the four values must be equal.
   /// </summary>
   public static bool AreEqual(DoubleRect left, DoubleRect right)
   {
      if (left.IsEmpty())
      {
         return right.IsEmpty();
      }
      return left.x.Equals(right.x) && left.y.Equals(right.y) && left.width.Equals(right.width) && left.height.Equals(right.height);
   }

   public override string ToString()
   {
      return this.ToString(null, System.Globalization.CultureInfo.CurrentCulture);
   }

   /// <summary>
   /// "Empty" for the empty rectangle, otherwise x, y, width and height formatted with the format
   /// and provider, separated by commas.
   /// </summary>
   public string ToString(string format, IFormatProvider provider)
   {
      if (this.IsEmpty())
      {
         return "Empty";
      }
      return this.x.ToString(format, provider) + "," + this.y.ToString(format, provider) + "," + this.width.ToString(format, provider) + "," + this.height.ToString(format, provider);
   }
}
