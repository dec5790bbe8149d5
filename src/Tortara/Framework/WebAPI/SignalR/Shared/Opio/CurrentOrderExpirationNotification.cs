/*
 * Carries, for one transaction header, the seconds elapsed against a timeout threshold and the
 * doses dispensed out of the total; all properties are get-only, so the constructor fixes every
 * value.
 */
using System;

namespace Tortara.Framework.WebAPI.SignalR.Shared.Opio
{
    public class CurrentOrderExpirationNotification
    {
        public Guid TransactionHeaderId { get; }
        public int SecondsElapsed { get; }
        /// <summary>
        /// A double while SecondsElapsed is an int, so comparing the two promotes the elapsed count
        /// to double.
        /// </summary>
        public double TimeoutThreshold { get; }
        public int DosesDispensed { get; }
        public int TotalDoses { get; }

        public CurrentOrderExpirationNotification(Guid transactionHeaderId, int secondsElapsed, double timeoutThreshold, int dosesDispensed, int totalDoses)
        {
            this.TransactionHeaderId = transactionHeaderId;
            this.SecondsElapsed = secondsElapsed;
            this.TimeoutThreshold = timeoutThreshold;
            this.DosesDispensed = dosesDispensed;
            this.TotalDoses = totalDoses;
        }
    }
}
