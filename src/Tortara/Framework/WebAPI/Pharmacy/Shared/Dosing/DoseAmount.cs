/*
 * Pairs a double dose amount with an integer count, both starting at 0. DoseAmountCollection finds
 * items by exact equality on dblDoseAmount.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class DoseAmount
    {
        private double _dblDoseAmount;
        private int _iCount;

        public DoseAmount()
        {
        }

        public double dblDoseAmount
        {
            get { return (_dblDoseAmount); }
            set { _dblDoseAmount = value; }
        }
        public int iCount
        {
            get { return (_iCount); }
            set { _iCount = value; }
        }
    }
}
