/*
 * Root model that owns one TableLayout and one ColorProfileInfo, plus eight object-to-object dictionaries
 * that are created empty with each instance. The nested summary classes each take an instance in
 * their constructors and keep it as their owner.
 */
using System;
using System.Collections.Generic;

internal sealed partial class DataModel
{
	public DataModel()
	{
	}

	public DataModel.TableLayout Layout;

	public DataModel.ColorProfileInfo Index;

	private int version;

	public Dictionary<object, object> Bindings = new Dictionary<object, object>();

	public Dictionary<object, object> Aliases = new Dictionary<object, object>();

	public Dictionary<object, object> Tags = new Dictionary<object, object>();

	public Dictionary<object, object> Links = new Dictionary<object, object>();

	public Dictionary<object, object> Slots = new Dictionary<object, object>();

	public Dictionary<object, object> Marks = new Dictionary<object, object>();

	public Dictionary<object, object> Labels = new Dictionary<object, object>();

	public Dictionary<object, object> Handles = new Dictionary<object, object>();
}
