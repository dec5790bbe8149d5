namespace Tortara.Framework.Remote.Interface
{
    /// <summary>
    /// Public parameterless constructor and settable properties let serializers build and fill a
    /// role.
    /// </summary>
    public class Role
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public Role() { }
    }
}
