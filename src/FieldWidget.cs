using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class FieldWidget : FieldWidgetBase
{
	private bool isDirty;

	private DocumentSettings settings;


	#region PreBuild

	internal FieldWidget(ContentGraphics layoutEngine, int page, int index, Rect bounds, string name, DocumentSettings documentSettings, bool visible) : base(layoutEngine, page, index, bounds, name, visible)
	{
		// The base receives everything but the settings, which are kept only here.
		settings = documentSettings;
	}

	#endregion
}
