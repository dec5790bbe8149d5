/*
 * Carries a patient id and a user id together as one search value, set by the constructor and
 * exposed through plain get/set properties.
 */
namespace Solsalio.Controls
{
    public class GenericSearchCriteria
    {
        int patientId;
        public int PatientId
        {
            get { return patientId; }
            set { patientId = value; }
        }
        int userId;
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public GenericSearchCriteria(int PatientId, int UserId)
        {
            this.PatientId = PatientId;
            this.UserId = UserId;
        }

    }
}
