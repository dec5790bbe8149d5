/*
 * Declares only an empty public constructor, so instances hold no data.
 */
using Tortara.Framework.WebAPI.Shared;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Shared
{
    public class RemoteDataAccessParameters
    {
        public RemoteDataAccessParameters()
        {
            
        }
    }
}
