/*
 * Serializable data holder pairing a role's numeric ID with its name.
 */
namespace Tortara.Framework.Remote.Interface
{
    [System.Serializable]
    public class Role
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public Role() { }
    }
}
