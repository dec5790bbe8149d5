namespace Tortara.Framework.Common
{
    /// <summary>
    /// Class that provides named properties that may be attached to a UI element and used
    /// for iteration by Reflection
    /// </summary>
    public class TortaraSmartItem
    {
        public object Key { get; set; }
        public object Tag { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
    }
}
