using System;
using System.Threading;

namespace Tortara.Framework.WebAPI.Shared.Classes.Asynchronous
{
    /// <summary>
    /// Progress reporter whose Report runs the handler before it returns: on the
    /// synchronization context it was created on (the UI thread of the form that made it), or
    /// directly when there is none.
    /// </summary>
    public class ProgressWithSyncReport<T> : IProgress<T>
    {
        private readonly Action<T> _handler;
        private readonly SynchronizationContext _context;

        public ProgressWithSyncReport(Action<T> handler)
        {
            _handler = handler;
            _context = SynchronizationContext.Current;
        }

        public void Report(T value)
        {
            if (_context != null)
            {
                _context.Send(state => _handler(value), null);
            }
            else
            {
                _handler(value);
            }
        }
    }
}
