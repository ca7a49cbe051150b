/*
 * Model3DAsset: the 3D artwork a PresentationPage shows, read from a stream: its data, its file name (that
 * of a file stream), its format (U3D or PRC, from the data's first bytes), its views, the view
 * shown first, the script run when it is instantiated and its animation. GetSettings() gives the artwork
 * itself, whose setters (SetDefaultView and the others) set those settings.
 */
using System.IO;

internal sealed class Model3DAsset
{
	private readonly byte[] data;

	private string name;

	private Model3DFormat format;

	private readonly Model3DViewCollection views = new Model3DViewCollection();

	private int defaultView;

	private string onInstantiate = string.Empty;

	private Animation3D animation;

	internal Model3DAsset(Stream stream)
	{
		MemoryStream copy = new MemoryStream();
		stream.CopyTo(copy);
		data = copy.ToArray();
		FileStream file = stream as FileStream;
		name = file == null ? string.Empty : Path.GetFileName(file.Name);
		format = data.Length >= 3 && data[0] == (byte)'P' && data[1] == (byte)'R' && data[2] == (byte)'C' ? Model3DFormat.PRC : Model3DFormat.U3D;
	}

	/// <summary>
	/// The artwork's settings (the artwork itself).
	/// </summary>
	internal Model3DAsset GetSettings()
	{
		return this;
	}

	/// <summary>
	/// Renames the artwork's file.
	/// </summary>
	internal void SetFileName(string fileName)
	{
		name = fileName;
	}

	/// <summary>
	/// The artwork's file name.
	/// </summary>
	internal string GetFileName()
	{
		return name;
	}

	internal Model3DViewCollection GetViews()
	{
		return views;
	}

	internal int GetDefaultView()
	{
		return defaultView;
	}

	internal Model3DFormat GetFormat()
	{
		return format;
	}

	internal string GetInstantiateScript()
	{
		return onInstantiate;
	}

	internal Animation3D GetAnimation()
	{
		return animation;
	}

	internal void SetDefaultView(int view)
	{
		defaultView = view;
	}

	internal void SetFormat(Model3DFormat value)
	{
		format = value;
	}

	internal void SetInstantiateScript(string script)
	{
		onInstantiate = script;
	}

	internal void SetAnimation(Animation3D value)
	{
		animation = value;
	}
}
