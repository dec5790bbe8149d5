using System;

namespace Tortara.Framework.WebAPI.Shared.Classes.Asynchronous
{
    /// <summary>
    /// A progress reporter whose Report runs the handler at once on the reporting thread (unlike
    /// Progress&lt;T&gt;, which posts it), so each step is shown before the call goes on.
    /// </summary>
    public class ProgressWithSyncReport<T> : IProgress<T>
    {
        private readonly Action<T> handler;

        public ProgressWithSyncReport(Action<T> handler)
        {
            this.handler = handler;
        }

        public void Report(T value)
        {
            handler?.Invoke(value);
        }
    }
}
