/*
 * Counting gate that limits how many conversions run at once. Slots are taken synchronously
 * (Wait) or asynchronously with cancellation (WaitAsync) and given back with Release, which hands a freed
 * slot straight to the oldest waiter. Moved here from HtmlToPdf_Lib_NET_Standard.cs.
 */
internal sealed class AsyncGate
{
    private readonly int maxCount;
    private readonly object syncRoot = new object();
    private readonly System.Collections.Generic.LinkedList<AsyncGate.Waiter> waiters
        = new System.Collections.Generic.LinkedList<AsyncGate.Waiter>();
    private int currentCount;

    internal AsyncGate(int maxCount)
    {
        // A non-positive limit means no practical limit. AsyncGate(0) or AsyncGate(-3) stores
        // int.MaxValue, while AsyncGate(4) stores 4.
        this.maxCount = (maxCount <= 0) ? int.MaxValue : maxCount;
    }

    private sealed class Waiter
    {
        /// <summary>
        /// Continuations run asynchronously, so completing a waiter does not run the awaiting code
        /// inline on the completing thread.
        /// </summary>
        public readonly System.Threading.Tasks.TaskCompletionSource<bool> Completion
            = new System.Threading.Tasks.TaskCompletionSource<bool>(System.Threading.Tasks.TaskCreationOptions.RunContinuationsAsynchronously);
        /// <summary>
        /// Keeping the waiter's own list node lets it be removed from waiters without searching the
        /// list.
        /// </summary>
        public System.Collections.Generic.LinkedListNode<AsyncGate.Waiter> Node;

        public Waiter()
        {
        }
    }

    private sealed class WaitRequest
    {
        public AsyncGate Owner;
        public AsyncGate.Waiter Waiter;
        public System.Threading.CancellationToken Token;
    }

    private sealed class CancelRegistration
    {
        public System.Threading.CancellationTokenRegistration Registration;
    }

    /// <summary>
    /// Takes a slot, blocking the calling thread until one is free.
    /// </summary>
    internal void Wait()
    {
        AsyncGate.Waiter waiter;
        lock (this.syncRoot)
        {
            if (this.currentCount < this.maxCount)
            {
                this.currentCount++;
                return;
            }
            waiter = this.Enqueue();
        }
        waiter.Completion.Task.GetAwaiter().GetResult();
    }

    /// <summary>
    /// Takes a slot asynchronously. The task completes when a slot is handed over, or is cancelled
    /// (and the waiter removed from the queue) when the token fires first.
    /// </summary>
    internal System.Threading.Tasks.Task WaitAsync(System.Threading.CancellationToken token)
    {
        AsyncGate.Waiter waiter;
        lock (this.syncRoot)
        {
            if (this.currentCount < this.maxCount)
            {
                this.currentCount++;
                return System.Threading.Tasks.Task.FromResult(true);
            }
            waiter = this.Enqueue();
        }
        if (!token.CanBeCanceled)
        {
            return waiter.Completion.Task;
        }
        AsyncGate.WaitRequest request = new AsyncGate.WaitRequest { Owner = this, Waiter = waiter, Token = token };
        AsyncGate.CancelRegistration cancel = new AsyncGate.CancelRegistration();
        cancel.Registration = token.Register(state =>
        {
            AsyncGate.WaitRequest r = (AsyncGate.WaitRequest)state;
            lock (r.Owner.syncRoot)
            {
                if (r.Waiter.Node.List == null)
                {
                    return;
                }
                r.Owner.waiters.Remove(r.Waiter.Node);
            }
            r.Waiter.Completion.TrySetCanceled(r.Token);
        }, request);
        return System.Threading.Tasks.TaskExtensions.Unwrap(waiter.Completion.Task.ContinueWith(t =>
        {
            cancel.Registration.Dispose();
            return t;
        }, System.Threading.Tasks.TaskScheduler.Default));
    }

    /// <summary>
    /// Gives a slot back: the oldest waiter receives it directly, otherwise the count drops.
    /// </summary>
    internal void Release()
    {
        AsyncGate.Waiter next = null;
        lock (this.syncRoot)
        {
            if (this.waiters.Count > 0)
            {
                next = this.waiters.First.Value;
                this.waiters.RemoveFirst();
            }
            else if (this.currentCount > 0)
            {
                this.currentCount--;
            }
        }
        if (next != null)
        {
            next.Completion.TrySetResult(true);
        }
    }

    private AsyncGate.Waiter Enqueue()
    {
        AsyncGate.Waiter waiter = new AsyncGate.Waiter();
        waiter.Node = this.waiters.AddLast(waiter);
        return waiter;
    }
}
