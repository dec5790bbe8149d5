/*
 * Declares a static holder with two private strings, the health service's route segment and the
 * class name, and defines no request methods.
 */
using System.Net.Http;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Client.ServiceWrappers
{
    public static class HealthServiceWrapper
    {
        private static string ServiceName = "health";

        private static string CLASS_NAME = "HealthServiceWrapper";

    }
}
