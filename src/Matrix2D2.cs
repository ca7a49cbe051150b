internal partial struct Matrix2D2
{
   /// <summary>
   /// Classification of the matrix, recomputed by DeriveKind in the constructor; GetHashCode mixes
   /// it in, but == ignores it.
   /// </summary>
   private MatrixType kind;
   private double m11;
   private double m12;
   private double m21;
   private double m22;
   private double offsetX;
   private double offsetY;

   public Matrix2D2(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
   {
      // Clearing the struct first makes every field definitely assigned, which a struct
      // constructor needs before it may call instance setters.
      this = new Matrix2D2();
      this.SetM11(m11);
      this.SetM12(m12);
      this.SetM21(m21);
      this.SetM22(m22);
      this.SetOffsetX(offsetX);
      this.SetOffsetY(offsetY);
      // kind is marked Unknown so that DeriveKind classifies the matrix from the six values just
      // stored.
      this.kind = MatrixType.Unknown;
      this.DeriveKind();
   }

   public static Matrix2D2 operator *(Matrix2D2 left, Matrix2D2 right)
   {
      // Row-vector product: left is applied first, then right. For example, left translating by
      // (5,0) times right scaling by 2 gives offsetX 5*2 = 10.
      return new Matrix2D2(left.GetM11() * right.GetM11() + left.GetM12() * right.GetM21(), left.GetM11() * right.GetM12() + left.GetM12() * right.GetM22(), left.GetM21() * right.GetM11() + left.GetM22() * right.GetM21(), left.GetM21() * right.GetM12() + left.GetM22() * right.GetM22(), left.GetOffsetX() * right.GetM11() + left.GetOffsetY() * right.GetM21() + right.GetOffsetX(), left.GetOffsetX() * right.GetM12() + left.GetOffsetY() * right.GetM22() + right.GetOffsetY());
   }

   public static bool operator ==(Matrix2D2 left, Matrix2D2 right)
   {
      // Compares the six elements with double ==, so a matrix that holds NaN is never equal to
      // itself.
      return left.GetM11() == right.GetM11() && left.GetM21() == right.GetM21() && left.GetM12() == right.GetM12() && left.GetM22() == right.GetM22() && left.GetOffsetX() == right.GetOffsetX() && left.GetOffsetY() == right.GetOffsetY();
   }

   public static bool operator !=(Matrix2D2 left, Matrix2D2 right)
   {
      return !(left == right);
   }

   public override int GetHashCode()
   {
      // Folds each element into a running hash with seed 391 and multiplier 23, then adds the hash
      // of kind.
      double num = this.GetM11();
      int num2 = (391 + num.GetHashCode()) * 23;
      num = this.GetM12();
      int num3 = (num2 + num.GetHashCode()) * 23;
      num = this.GetM21();
      int num4 = (num3 + num.GetHashCode()) * 23;
      num = this.GetM22();
      int num5 = (num4 + num.GetHashCode()) * 23;
      num = this.GetOffsetX();
      int num6 = (num5 + num.GetHashCode()) * 23;
      num = this.GetOffsetY();
      return (num6 + num.GetHashCode()) * 23 + this.kind.GetHashCode();
   }

   public override bool Equals(object obj)
   {
      if (obj == null || !(obj is Matrix2D2))
      {
         return false;
      }
      return this.Equals((Matrix2D2) obj);
   }

   public override string ToString()
   {
      // The six elements are passed in the order m11, m12, m21, m22, offsetX, offsetY.
      return string.Format(StringLookup.Get(-1029575670), this.GetM11(), this.GetM12(), this.GetM21(), this.GetM22(), this.GetOffsetX(), this.GetOffsetY());
   }

   public double GetM12()
   {
      return this.m12;
   }

   public double GetM21()
   {
      return this.m21;
   }

   public void SetM11(double value)
   {
      this.m11 = value;
   }

   public void SetM12(double value)
   {
      this.m12 = value;
   }

   public void SetM21(double value)
   {
      this.m21 = value;
   }

   public void SetM22(double value)
   {
      this.m22 = value;
   }

   public void SetOffsetX(double value)
   {
      this.offsetX = value;
   }

   public void SetOffsetY(double value)
   {
      this.offsetY = value;
   }

   /// <summary>
   /// The horizontal scale (M11).
   /// </summary>
   public double GetM11()
   {
      return this.m11;
   }

   /// <summary>
   /// The vertical scale (M22).
   /// </summary>
   public double GetM22()
   {
      return this.m22;
   }

   /// <summary>
   /// The horizontal offset.
   /// </summary>
   public double GetOffsetX()
   {
      return this.offsetX;
   }

   /// <summary>
   /// The vertical offset.
   /// </summary>
   public double GetOffsetY()
   {
      return this.offsetY;
   }

   /// <summary>
   /// The identity matrix.
   /// </summary>
   public static Matrix2D2 Identity()
   {
      return new Matrix2D2(1, 0, 0, 1, 0, 0);
   }

   /// <summary>
   /// Appends a translation by (x, y): the offsets grow by x and y.
   /// </summary>
   public void Translate(float x, float y)
   {
      this.offsetX += x;
      this.offsetY += y;
      this.DeriveKind();
   }

   public bool Equals(Matrix2D2 other)
   {
      return this == other;
   }

   /// <summary>
   /// Classifies the matrix: Identity, Translation, Scaling, both, or Unknown when it rotates or
   /// skews.
   /// </summary>
   private void DeriveKind()
   {
      this.kind = MatrixType.Identity;
      if (this.m21 != 0 || this.m12 != 0)
      {
         this.kind = MatrixType.Unknown;
         return;
      }
      if (this.m11 != 1 || this.m22 != 1)
      {
         this.kind = MatrixType.Scaling;
      }
      if (this.offsetX != 0 || this.offsetY != 0)
      {
         this.kind |= MatrixType.Translation;
      }
   }
}
