/*
 * Holds a test type's id and description, with no behavior.
 */
namespace Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory
{
    public class BloodAlcoholTestType
    {
        public BloodAlcoholTestType() { }

        public int ID { get; set; }
        public string Description { get; set; }
    }
}
