// Stand-in for Android.OS.Looper of Mono.Android: the UI thread's message queue. The host runs it
// (RunUntilIdle); that thread gets a SynchronizationContext posting here, so awaits come back to it in order.
// Delays follow a virtual clock (jumps to the next delayed message) unless VirtualClock is false.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        public static bool VirtualClock = true;

        readonly List<(long due, long seq, Action run)> queue = new List<(long, long, Action)>();
        readonly Stopwatch watch = Stopwatch.StartNew();
        readonly UiContext context;
        long virtualNow, seq;
        int operations;

        Looper() { context = new UiContext(this); }

        internal System.Threading.Thread UiThread { get; private set; }

        public static Looper MyLooper() => System.Threading.Thread.CurrentThread == MainLooper.UiThread ? MainLooper : null;

        public static bool OnUiThread => MyLooper() != null;

        /// <summary>Milliseconds since start, on the clock that delays follow.</summary>
        public long Now => VirtualClock ? virtualNow : watch.ElapsedMilliseconds;

        public void Post(Action action, long delayMillis = 0)
        {
            lock (queue)
            {
                queue.Add((Now + Math.Max(0, delayMillis), seq++, action));
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>The async void methods begun on the UI thread and not yet ended.</summary>
        public int Operations => operations;

        /// <summary>Drops the messages not yet run (the process ends; so do its async void methods).</summary>
        public void Quit() { lock (queue) queue.Clear(); operations = 0; }

        /// <summary>Makes the calling thread the UI thread (with its SynchronizationContext).</summary>
        public void Prepare()
        {
            UiThread = System.Threading.Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
        }

        /// <summary>Runs messages until none is left within horizonMillis, and none arrives from other threads
        /// for quietMillis. Returns how many ran.</summary>
        public int RunUntilIdle(int quietMillis = 0, long horizonMillis = 60000)
        {
            Prepare();
            long end = Now + horizonMillis;
            int count = 0;
            while (true)
            {
                Action next = null;
                lock (queue)
                {
                    int first = -1;
                    for (int i = 0; i < queue.Count; i++)
                        if (first < 0 || queue[i].due < queue[first].due || queue[i].due == queue[first].due && queue[i].seq < queue[first].seq)
                            first = i;
                    if (first >= 0 && queue[first].due <= end)
                    {
                        long wait = queue[first].due - Now;
                        if (wait > 0 && VirtualClock) virtualNow = queue[first].due;
                        else if (wait > 0) { Monitor.Wait(queue, (int)Math.Min(wait, int.MaxValue)); continue; }
                        next = queue[first].run;
                        queue.RemoveAt(first);
                    }
                    else if (!Monitor.Wait(queue, quietMillis))
                        return count;
                }
                if (next != null) { next(); count++; }
            }
        }

        sealed class UiContext : SynchronizationContext
        {
            readonly Looper looper;
            public UiContext(Looper looper) { this.looper = looper; }
            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (MyLooper() == looper) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    looper.Post(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }
            public override SynchronizationContext CreateCopy() => this;
            public override void OperationStarted() => Interlocked.Increment(ref looper.operations);
            public override void OperationCompleted() => Interlocked.Decrement(ref looper.operations);
        }
    }
}
