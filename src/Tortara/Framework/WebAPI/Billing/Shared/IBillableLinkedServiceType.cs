/*
 * Contract to list, save and delete linked service types; saving takes a rule object, and deleting
 * takes a user id.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
   public interface IBillableLinkedServiceType
   {
       List<BillableLinkedServiceType> GetBillableLinkedServiceTypes();

       void SaveBillableLinkedServiceType(BillableServiceLinkedTypeRule billableServiceLinkedTypeRule);

       void DeleteBillableLinkedServiceType(int typeId, int userId);      
   }
}
