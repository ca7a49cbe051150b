/// <summary>
/// A single shared ResultWriter instance, with static slots for handlers of a process's output and
/// error data events.
/// </summary>
internal sealed class ProcessHost : ResultWriter
{
	[System.Serializable]
	private sealed class OutputHandlers
	{
		public static System.Diagnostics.DataReceivedEventHandler OutputReceived;

		public static System.Diagnostics.DataReceivedEventHandler ErrorReceived;

		public static readonly ProcessHost.OutputHandlers Instance = new ProcessHost.OutputHandlers();
	}

	internal static readonly ProcessHost Instance = new ProcessHost();
}
