/*
 * Abstract base that hands its dxj owner to LayerBase and also keeps it as context, leaving six
 * abstract operations for subclasses to implement.
 */
using System.Runtime.CompilerServices;

internal abstract class ProcessorBase : LayerBase, dcx, clr, IImageGeometry
{
	internal dxj context;

	/// <summary>
	/// A 3-by-4 table of looked-up strings. The first row's last slot is null, so code reading
	/// Names[0][3] must handle null.
	/// </summary>
	private static readonly string[][] Names = new string[3][]
	{
		new string[4]
		{
			StringLookup.sfz(-1029556388),
			StringLookup.sfz(-1029237868),
			StringLookup.sfz(-1029556408),
			null
		},
		new string[4]
		{
			StringLookup.sfz(-1029556798),
			StringLookup.sfz(-1029556786),
			StringLookup.sfz(-1029556935),
			StringLookup.sfz(-1029557191)
		},
		new string[4]
		{
			StringLookup.sfz(-1029618936),
			StringLookup.sfz(-1029557207),
			StringLookup.sfz(-1029557140),
			StringLookup.sfz(-1029308232)
		}
	};

	public abstract int Evaluate(int first, int second);

	public abstract bool Matches(int first, int second);

	internal abstract void Apply(LayoutBox box, int index);

	public abstract int Resolve(int index);

	public abstract ShapeOptions Convert(int index, ShapeOptions options);

	public abstract ShapeOptions Project(int index, ShapeOptions options);

	internal ProcessorBase(dxj owner)
		: base(owner)
	{
		context = owner;
	}
}
