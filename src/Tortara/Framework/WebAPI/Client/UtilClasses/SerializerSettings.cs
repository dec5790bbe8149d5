using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Client.UtilClasses
{
    public static class SerializerSettings
    {
        /// <summary>
        /// Settings for reading the treatment plan tree. Its classes create their child collections
        /// in their constructors, so the lists in the reply replace those instead of being added to
        /// them; no type names are read from the reply.
        /// </summary>
        public static JsonSerializerSettings GetDeserializerSettings()
        {
            return new JsonSerializerSettings
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                TypeNameHandling = TypeNameHandling.None,
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
        }
    }
}
