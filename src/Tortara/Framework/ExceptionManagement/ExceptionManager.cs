using System.Collections.Specialized;

namespace Tortara.Framework.ExceptionManagement
{
    /// <summary>
    /// Hands an exception and its additional info to the framework's exception publisher.
    /// </summary>
    public static class ExceptionManager
    {
        public static void Publish(System.Exception exception, NameValueCollection additionalInfo)
        {
            IExceptionPublisher publisher = new TortaraExceptionPublisher();
            publisher.Publish(exception, additionalInfo, null);
        }
    }
}
