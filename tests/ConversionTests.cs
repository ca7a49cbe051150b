/*
 * Rules under HTML conversion: the engine runner stops an engine program that hangs after the
 * request's timeout, and the conversion fails instead of waiting for it.
 */
using System.Diagnostics;
using Xunit;

public class ConversionTests
{
	[Fact]
	public void HangingEngineIsStoppedAtTheTimeout()
	{
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(folder);
		try
		{
			string engine = Path.Combine(folder, BackendKind.Default.GetExecutableName());
			File.WriteAllText(engine, "#!/bin/sh\nexec sleep 30\n");
			File.SetUnixFileMode(engine, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
			LoadRequest request = new LoadRequest { Folder = folder, RequestId = "request", OutputFile = "output", StatsFile = "stats", RequestJson = "{}", InstallPath = folder, TimeoutMs = 1000, Backend = BackendKind.Default };

			Stopwatch watch = Stopwatch.StartNew();
			Assert.ThrowsAny<Exception>(() => ProcessRunner.Instance.Run(request));
			Assert.InRange(watch.ElapsedMilliseconds, 900, 15000);
			Assert.False(File.Exists(Path.Combine(folder, "output")));
		}
		finally
		{
			Directory.Delete(folder, true);
		}
	}
}
