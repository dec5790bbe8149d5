/*
 * Pairs an integer ID with a Description string, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.UtilClasses
{
    public class ComboItem
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
