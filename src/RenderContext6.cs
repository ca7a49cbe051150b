/*
 * Groups the state a single render context carries: a draw surface, a viewport and a camera, a
 * Scale that starts at 1, and resolution settings, a matrix pool, a settings store and a name map
 * created for each instance. Its lock object is also per instance, so locking on it only
 * serialises work on the same context.
 */
using System.Collections.Generic;

internal sealed class RenderContext6
{
	internal DrawSurface Surface;

	internal CharacterTable Viewport;

	internal CameraModel Camera;

	internal float Scale = 1f;

	private ResolutionSettings resolution = new ResolutionSettings();

	private object matrixPool = new object();

	private object settings = new object();

	private Dictionary<int, string> names = new Dictionary<int, string>();

	private int counter;

	private object syncRoot = new object();

	private LoadedPdfDocument document;

	internal string Title;

	private bool isDefault = true;

	internal bool IsActive = true;

	private object shader;

	private List<object> commands;
}
