/*
 * Pairs a batch pump dose status with the Guid of the transaction header it refers to. Unlike the
 * other event data here, it does not derive from EventArgs.
 */
using System;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class ZingDosingStatusUpdateEventArgs
    {
        public ZingDosingStatusUpdateEventArgs(BatchPumpDispenseDoseStatus status, System.Guid transactionHeaderId)
        {
            this.Status = status;
            this.TransactionHeaderId = transactionHeaderId;
        }

        public BatchPumpDispenseDoseStatus Status { get; set; }
        public Guid TransactionHeaderId { get; set; }
    }
}
