internal abstract partial class FlaggedKey : KeyMaterial {
	private readonly bool flag;
	protected FlaggedKey(bool flag) {
		this.flag = flag;
	}

	/// <summary>
	/// Null or any object that is not a FlaggedKey compares unequal. Otherwise the comparison is
	/// handed to IsSameAs.
	/// </summary>
	public override bool Equals(object obj) {
		FlaggedKey other = obj as
			FlaggedKey;
		if (other != null) {
			return IsSameAs(
				other);
		}

		return false;
	}

	/// <summary>
	/// The hash depends only on the flag, so every key yields one of just two hash codes.
	/// </summary>
	public override int GetHashCode() {
		return flag.GetHashCode();
	}

	/// <summary>
	/// Keys of one kind are the same when their flag (private or public) agrees; subclasses add
	/// their own fields to the comparison.
	/// </summary>
	protected virtual bool IsSameAs(FlaggedKey other) {
		return flag == other.flag;
	}
}
