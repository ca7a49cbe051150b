/// <summary>
/// Passes the defaults' amux() result and the offset to the base, and keeps the DrawingDefaults in
/// a field.
/// </summary>
internal sealed class TimedSegment : CffIndex
{
	IndexedRef[] references;
	DrawingDefaults defaults;

	public TimedSegment(DrawingDefaults defaults, long offset) : base(defaults.amux(), offset)
	{
		TimedSegment self = this;
		self.defaults = defaults;
	}

}
