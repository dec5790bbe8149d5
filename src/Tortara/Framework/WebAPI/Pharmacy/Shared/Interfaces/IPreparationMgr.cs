/*
 * Contract for single preparation records keyed by a long ID. It retrieves and deletes records,
 * inserts one from a DTO and returns a long, maps a record from a DataSet, and deletes padding
 * labels.
 */
using System;
using System.Data;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation;
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IPreparationMgr
    {
        Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation Retrieve(Int64 lID);
        Int64 Insert(PrepDTO dto);
        int Delete(Int64 lID);
        Preparation.Preparation FillProperties(DataSet ds);
        int DeletePaddingLabels();        
    }
}
