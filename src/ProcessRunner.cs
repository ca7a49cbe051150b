/*
 * Runs the local engine program for one request: alas writes the request JSON into the call's
 * folder and describes the process (install path + engine file name, with the folder and the
 * request, output and statistics file names as arguments); the state machine below starts it,
 * waits at most the request's timeout, kills it on timeout or cancellation and returns its exit
 * code. IsEngineInstalled tells whether the engine program is installed.
 */
internal sealed partial class ProcessRunner : LoaderBase
{
  /// <summary>
  /// One process-wide instance, created when the type is first initialized.
  /// </summary>
  internal static readonly ProcessRunner Instance = new ProcessRunner();

  internal override int Run(LoadRequest request)
  {
    return this.RunAsync(request, System.Threading.CancellationToken.None).GetAwaiter().GetResult();
  }

  internal override System.Threading.Tasks.Task<int> RunAsync(LoadRequest request, System.Threading.CancellationToken cancellationToken)
  {
    ProcessRunner.ProcessWaitStateMachine machine = default(ProcessRunner.ProcessWaitStateMachine);
    machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<int>.Create();
    machine.Request = request;
    machine.Token = cancellationToken;
    machine.State = -1;
    machine.Builder.Start(ref machine);
    return machine.Builder.Task;
  }

  /// <summary>
  /// True when the engine program of the given kind exists in the install folder.
  /// </summary>
  internal static bool IsEngineInstalled(string installPath, bool autoUpdate, BackendKind backend)
  {
    return System.IO.File.Exists(System.IO.Path.Combine(installPath, backend.GetExecutableName()));
  }

  /// <summary>
  /// Writes the request JSON to Folder/RequestId and returns the start info of the engine program, run in
  /// the call's folder with its output and error streams redirected.
  /// </summary>
  private static System.Diagnostics.ProcessStartInfo alas(LoadRequest request)
  {
    System.IO.File.WriteAllText(System.IO.Path.Combine(request.Folder, request.RequestId), request.RequestJson, new System.Text.UTF8Encoding(false));
    System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(System.IO.Path.Combine(request.InstallPath, request.Backend.GetExecutableName()));
    info.Arguments = "\"" + request.Folder + "\" \"" + request.RequestId + "\" \"" + request.OutputFile + "\" \"" + request.StatsFile + "\"";
    info.WorkingDirectory = request.Folder;
    info.UseShellExecute = false;
    info.CreateNoWindow = true;
    info.RedirectStandardOutput = true;
    info.RedirectStandardError = true;
    return info;
  }
  
  [System.Serializable]
  private sealed partial class HandlerCache
  {
    /// <summary>
    /// Object whose methods back the cached handler delegates, so every run attaches the same
    /// delegate instances.
    /// </summary>
    public static readonly ProcessRunner.HandlerCache Shared = new ProcessRunner.HandlerCache();
    
    public static System.Diagnostics.DataReceivedEventHandler ReadHandler;
    
    public static System.Diagnostics.DataReceivedEventHandler LineHandler;
    
    public static System.Diagnostics.DataReceivedEventHandler OutputHandler;
    
    public static System.Diagnostics.DataReceivedEventHandler ErrorHandler;

    /// <summary>
    /// Engine output lines go to the trace.
    /// </summary>
    internal void OnOutputLine(object sender, System.Diagnostics.DataReceivedEventArgs e)
    {
      if (e.Data != null)
      {
        System.Diagnostics.Trace.WriteLine(e.Data);
      }
    }

    internal void OnErrorLine(object sender, System.Diagnostics.DataReceivedEventArgs e)
    {
      if (e.Data != null)
      {
        System.Diagnostics.Trace.TraceWarning(e.Data);
      }
    }
  }
  
  /// <summary>
  /// Runs one helper process to completion and produces its exit code. State is the resume point:
  /// -1 while running, 0 while suspended on ReadyTcs, 1 while suspended on the exit wait after a
  /// kill, and -2 once the result or exception has been handed to Builder. Fields hold the values
  /// that must survive a suspension.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  private struct ProcessWaitStateMachine : System.Runtime.CompilerServices.IAsyncStateMachine
  {
    public System.Runtime.CompilerServices.AsyncTaskMethodBuilder<int> Builder;
    
    public int State;
    
    private ProcessRunner.CompletionSources sources;
    
    private System.Diagnostics.Process process;
    
    private int timeout;
    
    private System.Threading.CancellationTokenSource linkedSource;
    
    private System.Threading.CancellationTokenRegistration registration;
    
    public System.Threading.CancellationToken Token;
    
    /// <summary>
    /// Set to 1 only when awaiting ReadyTcs ends in OperationCanceledException; that value selects
    /// the kill-and-report path below.
    /// </summary>
    private int canceled;
    
    public LoadRequest Request;
    
    private System.Runtime.CompilerServices.ConfiguredTaskAwaitable<bool>.ConfiguredTaskAwaiter pendingReady;
    
    private System.Runtime.CompilerServices.ConfiguredTaskAwaitable<System.Threading.Tasks.Task>.ConfiguredTaskAwaiter pendingExit;
    
    void System.Runtime.CompilerServices.IAsyncStateMachine.MoveNext()
    {
      int state = this.State;
      int exitCode;
      try
      {
        // Holds only for a negative state, which means the first entry. Resuming from state 0 or 1
        // skips all setup and goes straight back to its pending await.
        if ((uint)state > 1u)
        {
          // Fails before any process is created if the caller has already cancelled.
          this.Token.ThrowIfCancellationRequested();
          
          this.process = new System.Diagnostics.Process();
        }
        
        try
        {
          if ((uint)state > 1u)
          {
            this.sources = new ProcessRunner.CompletionSources();
            
            this.process.StartInfo = ProcessRunner.alas(this.Request);
            
            // Without this, Process never raises Exited, and the handler attached below would
            // never run.
            this.process.EnableRaisingEvents = true;
            
            // RunContinuationsAsynchronously keeps awaiting code from running inline on whichever
            // thread completes the source.
            this.sources.ReadyTcs = new System.Threading.Tasks.TaskCompletionSource<bool>(System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
            
            this.sources.ExitTcs = new System.Threading.Tasks.TaskCompletionSource<bool>(System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
            
            // Attached before Start, so an exit that happens right away is still seen. The linked
            // token below gets sources.OnCanceled, so exit, timeout and caller cancellation all
            // reach the sources.
            this.process.Exited += this.sources.OnExited;
            
            // Each handler delegate is created on first use and then reused by every later run.
            if (ProcessRunner.HandlerCache.OutputHandler == null)
            {
              ProcessRunner.HandlerCache.OutputHandler = new System.Diagnostics.DataReceivedEventHandler(ProcessRunner.HandlerCache.Shared.OnOutputLine);
            }
            
            this.process.OutputDataReceived += ProcessRunner.HandlerCache.OutputHandler;
            
            if (ProcessRunner.HandlerCache.ErrorHandler == null)
            {
              ProcessRunner.HandlerCache.ErrorHandler = new System.Diagnostics.DataReceivedEventHandler(ProcessRunner.HandlerCache.Shared.OnErrorLine);
            }
            
            this.process.ErrorDataReceived += ProcessRunner.HandlerCache.ErrorHandler;
            
            this.process.Start();
            
            // Asynchronous line reading can only begin after Start. Lines then reach the handlers
            // attached above.
            this.process.BeginOutputReadLine();
            
            this.process.BeginErrorReadLine();
            
            // Request.TimeoutMs is a millisecond count: CancelAfter uses it as is, and the timeout
            // message divides it by 1000.
            this.timeout = this.Request.TimeoutMs;
            
            // The linked source is cancelled by the caller's Token or by its own timer, so one
            // registration covers both causes.
            this.linkedSource = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(new System.Threading.CancellationToken[1] { this.Token });
          }
          
          try
          {
            if ((uint)state > 1u)
            {
              // The timer starts only after the process is running, so startup time does not count
              // against the limit.
              this.linkedSource.CancelAfter(this.timeout);
              
              // When the linked token is cancelled, sources.OnCanceled is called. If the token is already
              // cancelled at this point, Register calls it immediately.
              this.registration = this.linkedSource.Token.Register(this.sources.OnCanceled);
            }
            
            try
            {
              if (state != 1)
              {
                if (state != 0)
                {
                  this.canceled = 0;
                }
                
                try
                {
                  System.Runtime.CompilerServices.ConfiguredTaskAwaitable<bool>.ConfiguredTaskAwaiter readyAwaiter;
                  
                  if (state != 0)
                  {
                    readyAwaiter = this.sources.ReadyTcs.Task.ConfigureAwait(false).GetAwaiter();
                    
                    if (!readyAwaiter.IsCompleted)
                    {
                      // Suspends with state 0. The finally blocks passed on the way out see a
                      // non-negative state and leave the registration, linked source and process
                      // alive for the resumption.
                      state = (this.State = 0);
                      
                      this.pendingReady = readyAwaiter;
                      
                      this.Builder.AwaitUnsafeOnCompleted<System.Runtime.CompilerServices.ConfiguredTaskAwaitable<bool>.ConfiguredTaskAwaiter, ProcessRunner.ProcessWaitStateMachine>(ref readyAwaiter, ref this);
                      
                      return;
                    }
                  }
                  else
                  {
                    readyAwaiter = this.pendingReady;
                    
                    this.pendingReady = default(System.Runtime.CompilerServices.ConfiguredTaskAwaitable<bool>.ConfiguredTaskAwaiter);
                    
                    state = (this.State = -1);
                  }
                  
                  // Rethrows an OperationCanceledException if ReadyTcs ended cancelled; the catch
                  // below turns that into the kill path.
                  readyAwaiter.GetResult();
                }
                catch (System.OperationCanceledException)
                {
                  this.canceled = 1;
                }
              }
              
              if (this.canceled == 1)
              {
                System.Runtime.CompilerServices.ConfiguredTaskAwaitable<System.Threading.Tasks.Task>.ConfiguredTaskAwaiter exitAwaiter;
                
                if (state != 1)
                {
                  try
                  {
                    // Any exception from Kill, such as the one thrown when the process has already
                    // exited, is ignored so that the timeout or cancellation can still be
                    // reported.
                    this.process.Kill();
                  }
                  catch
                  {
                  }
                  
                  // Waits for ExitTcs for at most 10000 ms, whichever finishes first. The task
                  // returned by WhenAny does not fault, so its result is not examined, and the
                  // process may still be running after the delay.
                  exitAwaiter = System.Threading.Tasks.Task.WhenAny(this.sources.ExitTcs.Task, System.Threading.Tasks.Task.Delay(10000)).ConfigureAwait(false).GetAwaiter();
                  
                  if (!exitAwaiter.IsCompleted)
                  {
                    state = (this.State = 1);
                    
                    this.pendingExit = exitAwaiter;
                    
                    this.Builder.AwaitUnsafeOnCompleted<System.Runtime.CompilerServices.ConfiguredTaskAwaitable<System.Threading.Tasks.Task>.ConfiguredTaskAwaiter, ProcessRunner.ProcessWaitStateMachine>(ref exitAwaiter, ref this);
                    
                    return;
                  }
                }
                else
                {
                  exitAwaiter = this.pendingExit;
                  
                  this.pendingExit = default(System.Runtime.CompilerServices.ConfiguredTaskAwaitable<System.Threading.Tasks.Task>.ConfiguredTaskAwaiter);
                  
                  state = (this.State = -1);
                }
                
                exitAwaiter.GetResult();
                
                // If the caller's token is set, the method reports cancellation with that token.
                // Otherwise the linked source's own timer fired, and a timeout message is thrown
                // with whole seconds: TimeoutMs 30000 gives 30, and 1500 gives 1 because of integer
                // division.
                if (this.Token.IsCancellationRequested)
                {
                  throw new System.OperationCanceledException(this.Token);
                }
                
                throw new System.Exception(StringLookup.sfz(-1029324751) + (this.timeout / 1000).ToString() + StringLookup.sfz(-1029324688));
              }
            }
            finally
            {
              // Dispose only on a negative state, meaning the method has finished or failed.
              // Suspending at state 0 or 1 also passes through here and must keep these objects
              // alive.
              if (state < 0)
              {
                this.registration.Dispose();
              }
            }
          }
          finally
          {
            if (state < 0 && this.linkedSource != null)
            {
              this.linkedSource.Dispose();
            }
          }
          
          this.linkedSource = null;
          
          // Read after the wait has finished and before the process is disposed in the outer
          // finally.
          exitCode = this.process.ExitCode;
        }
        finally
        {
          if (state < 0 && this.process != null)
          {
            this.process.Dispose();
          }
        }
      }
      catch (System.Exception exception)
      {
        // Marks the machine finished and gives the exception to the returned task, including the
        // timeout and cancellation exceptions thrown above.
        this.State = -2;
        
        this.Builder.SetException(exception);
        
        return;
      }
      
      this.State = -2;
      
      this.Builder.SetResult(exitCode);
    }
    
    [System.Diagnostics.DebuggerHidden]
    void System.Runtime.CompilerServices.IAsyncStateMachine.SetStateMachine(System.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
    {
      this.Builder.SetStateMachine(stateMachine);
    }
  }
  
  private sealed partial class CompletionSources
  {
    /// <summary>
    /// The normal path awaits ReadyTcs. ExitTcs is awaited only after a kill, and that wait is
    /// capped by the 10-second delay.
    /// </summary>
    public System.Threading.Tasks.TaskCompletionSource<bool> ReadyTcs;
    
    public System.Threading.Tasks.TaskCompletionSource<bool> ExitTcs;

    /// <summary>
    /// The process exited: the run is ready and a wait after a kill ends.
    /// </summary>
    internal void OnExited(object sender, System.EventArgs e)
    {
      this.ExitTcs.TrySetResult(true);
      this.ReadyTcs.TrySetResult(true);
    }

    /// <summary>
    /// Timeout or caller cancellation: the wait for the process ends as cancelled.
    /// </summary>
    internal void OnCanceled()
    {
      this.ReadyTcs.TrySetCanceled();
    }
  }
}
