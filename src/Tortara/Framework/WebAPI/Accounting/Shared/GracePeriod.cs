/*
 * Holds one patient's grace-period values as IGracePeriodMgr reads and saves them: a patient ID, a
 * number of days, a starting amount, a reverse amount and an end date. The properties only store
 * values and do no range or sign checks.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    public class GracePeriod
    {
        public int UserID { get; set; }
        private int _iPatientID;
        private int _iGraceDays;
        private double _dblStartingAmount;
        private double _dblReverseAmount;
        private string _sEndGraceDate;

        public GracePeriod()
        {
        }

        public int iPatientID
        {
            get { return _iPatientID; }
            set { _iPatientID = value; }
        }

        public int iGraceDays
        {
            get { return _iGraceDays; }
            set { _iGraceDays = value; }
        }

        public double dblStartingAmount
        {
            get { return _dblStartingAmount; }
            set { _dblStartingAmount = value; }
        }

        public double dblReverseAmount
        {
            get { return _dblReverseAmount; }
            set { _dblReverseAmount = value; }
        }

        /// <summary>
        /// Kept as a string, so nothing here parses or checks the date; when unset it is null.
        /// </summary>
        public string sEndGraceDate
        {
            get { return _sEndGraceDate; }
            set { _sEndGraceDate = value; }
        }
    }
}
