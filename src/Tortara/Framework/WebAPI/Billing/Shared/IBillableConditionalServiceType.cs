/*
 * Contract to list, fetch by id, save and delete conditional service types; save and delete also
 * take the acting user's id.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
   public interface IBillableConditionalServiceType
   {
       System.Collections.Generic.List<BillableConditionalServiceType> GetBillableConditionalServiceTypes();

       BillableConditionalServiceType GetBillableConditionalServiceType(int conditionalServiceTypeId);

       void SaveType(BillableConditionalServiceType type, int enteredBy);

       void DeleteType(int conditionalServiceTypeId, int deletedBy);      
   }
}
