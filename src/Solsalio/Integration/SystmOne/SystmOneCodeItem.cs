/*
 * Holds one named code entry with a description; demographics replies are returned as lists of
 * these items, and either constructor can fill them.
 */
namespace Solsalio.Integration.SystmOne
{
    public class SystmOneCodeItem
    {
        public object CodeValue { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public SystmOneCodeItem() { }

        public SystmOneCodeItem(string name, object code_value, string desc)
        {
            this.Name = name;
            this.CodeValue = code_value;
            this.Description = desc;
        }
    }
}
