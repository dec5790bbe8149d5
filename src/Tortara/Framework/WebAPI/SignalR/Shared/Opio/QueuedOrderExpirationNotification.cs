/*
 * Carries the elapsed-seconds and threshold data of the current-order notification without dose
 * counts; get-only properties set in the constructor keep each instance immutable.
 */
using System;

namespace Tortara.Framework.WebAPI.SignalR.Shared.Opio
{
    public class QueuedOrderExpirationNotification
    {
        public Guid TransactionHeaderId { get; }
        public int SecondsElapsed { get; }
        public double TimeoutThreshold { get; }

        public QueuedOrderExpirationNotification(Guid transactionHeaderId, int secondsElapsed, double timeoutThreshold)
        {
            this.TransactionHeaderId = transactionHeaderId;
            this.SecondsElapsed = secondsElapsed;
            this.TimeoutThreshold = timeoutThreshold;
        }
    }
}
