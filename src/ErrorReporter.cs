/*
 * Reports errors that the code catches and goes on after (an image that cannot be compressed, a
 * range that cannot be copied) to the trace listeners, with the label of the work that met them.
 */
using System.Diagnostics;

internal static class ErrorReporter
{
	/// <summary>
	/// Writes the message to the trace listeners as an error.
	/// </summary>
	internal static void ReportError(string message)
	{
		Trace.TraceError(message);
	}

	/// <summary>
	/// Writes the message, preceded by <paramref name="label"/> when there is one, as an error.
	/// </summary>
	internal static void ReportError(string message, string label)
	{
		ReportError(string.IsNullOrEmpty(label) ? message : label + ": " + message);
	}
}
