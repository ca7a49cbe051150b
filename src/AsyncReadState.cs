using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class AsyncReadState
{
	private byte[] buffer;

	private Stream stream;

	internal int Count;

	internal FieldValue Value;

	/// <summary>
	/// The event starts unsignaled, so a wait on it blocks until something sets it.
	/// </summary>
	private ManualResetEvent completed = new ManualResetEvent(false);

	internal AsyncReadState()
	{
	}
}
