/*
 * Holds layout state for a page session: its render options, regions, viewport, command and a
 * pixel ratio starting at 1.3333. The constructor stores the session and options before calling
 * Reset.
 */
using System.Collections.Generic;

#pragma warning disable
internal sealed partial class LayoutContext
{
	internal DrawSurface pageInfo;

	internal CharacterTable fontInfo;

	private PageSession session;

	private List<RenderOptions3> renderOptions;

	private List<Rect> regions = new List<Rect>();

	internal CameraModel viewport;

	private RenderCommand command;

	private bxh state;

	internal bool isDirty;

	private float pixelRatio = 1.3333f;

	internal LayoutContext(PageSession pageSession, List<RenderOptions3> options)
	{
		session = pageSession;
		renderOptions = options;
		Reset();
	}

	/// <summary>
	/// Starts the layout afresh: no regions yet, nothing changed, and an empty option list when
	/// none was given; creates the page, font, viewport, command and state holders the context keeps.
	/// </summary>
	private void Reset()
	{
		regions.Clear();
		isDirty = false;
		if (renderOptions == null)
		{
			renderOptions = new List<RenderOptions3>();
		}
		pageInfo = new DrawSurface();
		fontInfo = new CharacterTable();
		viewport = new CameraModel();
		command = new RenderCommand();
		state = new bxh();
	}
}
