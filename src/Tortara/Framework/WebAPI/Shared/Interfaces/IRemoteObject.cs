/*
 * Generic data access driven by a RemoteDataAccessDTO: get, save, insert, update and delete each
 * return a DataSet. Output parameter values come back as a NetSqlParameterCollection.
 */
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.RemoteDataAccess.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface IRemoteObject 
  {
    DataSet GetData(RemoteDataAccessDTO dto);
    NetSqlParameterCollection GetOutputParameterValues(RemoteDataAccessDTO dto);
    DataSet SaveData(RemoteDataAccessDTO dto);
    DataSet InsertData(RemoteDataAccessDTO dto);
    DataSet UpdateData(RemoteDataAccessDTO dto);
    DataSet DeleteData(RemoteDataAccessDTO dto);

  }
}
