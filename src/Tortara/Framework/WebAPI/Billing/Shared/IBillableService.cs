/*
 * Contract for billable service definitions: reads of services, header and detail descriptions,
 * and definitions for a linked service on a given date, plus save, clone and delete.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
   public interface IBillableService
   {
       System.Collections.Generic.List<BillableServiceDef> GetBillableServiceDefsForLinkedBS(int patientId, System.DateTime serviceDate, int serviceTypeKeyId, int serviceInstanceId, int billableServiceDtlId);

       System.Collections.Generic.List<BillingBillableService> GetBillableServices();

       System.Collections.Generic.List<BillableServiceHdrDesc> GetBillableServiceHdrDescs();

       System.Collections.Generic.List<BillableServiceDtlDesc> GetBillableServiceDtlDescs();

       /// <summary>
       /// Clone and save both take the natural id of another service as a separate argument from
       /// the service object.
       /// </summary>
       void CloneLinkedBillableService(BillingBillableService parentBS, int clonedParentNaturalId);
       
       void SaveLinkedParentBillableService(BillingBillableService parentBS);

       void SaveBillableService(BillingBillableService billableService, int clonedBillableServiceNaturalId);

       /// <summary>
       /// Unlike the list overload below, the single delete returns an int.
       /// </summary>
       int DeleteBillableService(int journalId, int userId);

       void DeleteBillableServices(List<BillingBillableService> billableServices, int userId); 
   }
}
