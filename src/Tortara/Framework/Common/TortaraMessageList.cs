using System.Collections.Generic;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// Generic for a list that hold collections of TortaraMessageCollection
    /// </summary>
    public class TortaraMessageList:List<BaseTortaraMessageCollection>
    {
        public TortaraMessageList()
        {
        }
    }
}
