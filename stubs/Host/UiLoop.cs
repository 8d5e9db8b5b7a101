// Part of the host that stands in for the Xamarin.Forms platform: the app's main thread. Work
// posted to it runs on the thread that pumps it; the host pumps until the app has nothing left to
// do but wait for the user.
using System.Collections.Concurrent;
using System.Diagnostics;

namespace VelroVio.Host;

public sealed class UiLoop : SynchronizationContext
{
    readonly BlockingCollection<(SendOrPostCallback Work, object State)> queue = new();
    int operations;

    public UiLoop()
    {
        UiThread = Thread.CurrentThread;
        HttpWatch.Start();
    }

    public Thread UiThread { get; }

    /// <summary>What the work run by the loop threw, as a device would have crashed on it.</summary>
    public List<Exception> Errors { get; } = new();

    public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

    public override void Send(SendOrPostCallback d, object state)
    {
        if (Thread.CurrentThread == UiThread)
        {
            d(state);
            return;
        }
        using var done = new ManualResetEventSlim();
        Post(s => { try { d(s); } finally { done.Set(); } }, state);
        done.Wait();
    }

    public override SynchronizationContext CreateCopy() => this;

    // Called by async void methods: the app's event handlers and OnAppearing.
    public override void OperationStarted() => Interlocked.Increment(ref operations);

    public override void OperationCompleted() => Interlocked.Decrement(ref operations);

    /// <summary>
    /// Runs posted work until the app is idle: nothing queued, no request in flight, and no
    /// handler still running unless all that is left waits for the user (then after a quiet spell).
    /// onIdle then runs (the renderer's part); when it changed something, pumping goes on.
    /// </summary>
    public void RunUntilIdle(Func<bool> waitingForUser, Func<bool> onIdle)
    {
        var quiet = Stopwatch.StartNew();
        var total = Stopwatch.StartNew();
        while (total.Elapsed < TimeSpan.FromSeconds(30))
        {
            if (queue.TryTake(out var item, 20))
            {
                Run(() => item.Work(item.State));
                quiet.Restart();
                continue;
            }
            if (HttpWatch.InFlight > 0)
            {
                quiet.Restart();
                continue;
            }
            if (Volatile.Read(ref operations) > 0 && !(waitingForUser() && quiet.ElapsedMilliseconds > 150))
                continue;
            var changed = false;
            Run(() => changed = onIdle());
            if (!changed && queue.Count == 0)
                return;
            quiet.Restart();
        }
    }

    void Run(Action work)
    {
        var previous = Current;
        SetSynchronizationContext(this);
        try
        {
            work();
        }
        catch (Exception e)
        {
            Errors.Add(e);
        }
        finally
        {
            SetSynchronizationContext(previous);
        }
    }

    /// <summary>Counts the HTTP requests in flight in this process.</summary>
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int started;
        static int inFlight;

        public static int InFlight => Volatile.Read(ref inFlight);

        public static void Start()
        {
            if (Interlocked.Exchange(ref started, 1) == 0)
                DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                Interlocked.Increment(ref inFlight);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                Interlocked.Decrement(ref inFlight);
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
