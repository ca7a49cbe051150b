/// <summary>
/// Passes the defaults' GetOwner() result and the offset to the base, and keeps the DrawingDefaults in
/// a field.
/// </summary>
internal sealed class TimedSegment : CffIndex
{
	IndexedRef[] references;
	DrawingDefaults defaults;

	public TimedSegment(DrawingDefaults defaults, long offset) : base(defaults.GetOwner(), offset)
	{
		TimedSegment self = this;
		self.defaults = defaults;
	}

}
