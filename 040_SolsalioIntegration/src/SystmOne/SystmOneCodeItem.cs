/*
 * Holds one SystmOne code entry as a name, an untyped code value and a description, set through
 * properties or the three-argument constructor.
 */
namespace Solsalio.Integration.SystmOne {
    public class SystmOneCodeItem {
        public object CodeValue { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public SystmOneCodeItem() { }
        public SystmOneCodeItem(string name, object code_value, string desc) {
            this.Name = name;
            this.CodeValue = code_value;
            this.Description = desc;
        }
    }
}
