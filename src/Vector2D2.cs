internal partial struct Vector2D2 : System.IFormattable {
	/// <summary>
	/// Both components are stored as doubles. Some of the conversions below narrow them to int or
	/// float.
	/// </summary>
	internal double Horizontal;
	internal double Vertical;
	public Vector2D2(double horizontal, double vertical) {
		Horizontal = horizontal;
		Vertical = vertical;
	}

	/// <summary>
	/// The cast to int drops the fraction toward zero, so (2.7, -2.7) becomes (2, -2). Because the
	/// conversion is implicit, this happens at call sites without any visible cast.
	/// </summary>
	public static implicit operator GridOffset(Vector2D2 value) {
		return new GridOffset(
			(int)value.GetHorizontal(),
			(int)value.GetVertical());
	}

	/// <summary>
	/// Narrows each component to float, so doubles with large magnitude or many fraction digits
	/// lose precision.
	/// </summary>
	public static implicit operator FloatPoint(Vector2D2 value) {
		return new FloatPoint(
			(float)value.GetHorizontal(),
			(float)value.GetVertical());
	}

	public static implicit operator Vector2D2(GridOffset value) {
		return new Vector2D2(
			value.GetX(),
			value.GetY());
	}

	public static implicit operator Vector2D2(FloatPoint value) {
		return new Vector2D2(
			value.GetX(),
			value.GetY());
	}

	/// <summary>
	/// Only a boxed Vector2D2 can compare equal. Null or any other type gives false, and the
	/// component comparison itself is done by AreEqual.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj == null
			|| !(obj is Vector2D2)) {
			return false;
		}

		Vector2D2 other = (Vector2D2)obj;
		return AreEqual(
			this,
			other);
	}

	/// <summary>
	/// XOR of the two component hashes, so swapped points such as (1, 2) and (2, 1) get the same
	/// hash.
	/// </summary>
	public override int GetHashCode() {
		double horizontal = this.GetHorizontal();
		double vertical = this.GetVertical();
		return horizontal.GetHashCode() ^ vertical.GetHashCode();
	}

	/// <summary>
	/// Point plus offset gives a point. The matching minus operator works the same way in reverse.
	/// </summary>
	public static Vector2D2 operator +(
			Vector2D2 point,
			Vector2D offset) {
		return new Vector2D2(
			point.Horizontal + offset.X,
			point.Vertical + offset.Y);
	}

	/// <summary>
	/// Uses exact double comparison with no tolerance. A point with a NaN component is therefore
	/// unequal even to itself.
	/// </summary>
	public static bool operator ==(
			Vector2D2 left,
			Vector2D2 right) {
		return left.GetHorizontal() == right.GetHorizontal()
			&& left.GetVertical() == right.GetVertical();
	}

	/// <summary>
	/// Takes the absolute value of each component, so (-3, 4) becomes (3, 4).
	/// </summary>
	public static explicit operator AbsoluteVector2D(Vector2D2 value) {
		return new AbsoluteVector2D(
			System.Math.Abs(value.Horizontal),
			System.Math.Abs(
				value.Vertical));
	}

	public static explicit operator Vector2D(Vector2D2 value) {
		return new Vector2D(
			value.Horizontal,
			value.Vertical);
	}

	public static bool operator !=(
			Vector2D2 left,
			Vector2D2 right) {
		return !(left == right);
	}

	public static Vector2D2 operator -(
			Vector2D2 point,
			Vector2D offset) {
		return new Vector2D2(
			point.Horizontal - offset.X,
			point.Vertical - offset.Y);
	}

	/// <summary>
	/// Point minus point gives the Vector2D that leads from right to left. For example, (5, 1) -
	/// (2, 3) = (3, -2).
	/// </summary>
	public static Vector2D operator -(
			Vector2D2 left,
			Vector2D2 right) {
		return new Vector2D(
			left.Horizontal - right.Horizontal,
			left.Vertical - right.Vertical);
	}

	public double GetHorizontal() {
		return Horizontal;
	}

	public double GetVertical() {
		return Vertical;
	}

	/// <summary>
	/// Whether both components are equal (exact double comparison).
	/// </summary>
	public static bool AreEqual(
			Vector2D2 left,
			Vector2D2 right) {
		return left == right;
	}

	public override string ToString() {
		return ToString(null, System.Globalization.CultureInfo.CurrentCulture);
	}

	/// <summary>
	/// The two components, each formatted with the format and provider, separated by a comma.
	/// </summary>
	public string ToString(
			string format,
			System.IFormatProvider provider) {
		return Horizontal.ToString(format, provider) + "," + Vertical.ToString(format, provider);
	}
}
