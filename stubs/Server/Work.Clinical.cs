// Stand-in for the server the Solsalio client talks to: the clinic server's own work of the clinical screens, a stand-in. A
// COWS assessment saved is given the withdrawal severity of its score, and Other Medication History lists the other
// medications given with a patient's doses, which Dose Patient sends in the dose's text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        // COWS scores' bands: the lowest score of each and its withdrawal severity
        static readonly (int From, string Severity)[] CowsBands = { (0, "None"), (5, "Mild"), (13, "Moderate"), (25, "Moderately Severe"), (37, "Severe") };

        /// <summary>COWS/SavePatientCOWS: the assessment saved with the withdrawal severity of its score's band, kept, so
        /// the patient's list reads it again; its color stays the join's plain default.</summary>
        static Reply CowsSeverity(Store store, Reply reply)
        {
            JObject saved = JObject.Parse(reply.Text);
            saved["WithdrawalSeverity"] = CowsBands.Last(b => (int)saved["ScoreTotal"] >= b.From).Severity;
            store.Keep("PatientCOWSAssessment", new JObject { ["Id"] = saved["Id"], ["WithdrawalSeverity"] = saved["WithdrawalSeverity"] }, true);
            return new Reply { Text = saved.ToString(Formatting.None) };
        }

        /// <summary>other_meds_history_paging_retrieve_p (page, page size, patient, drug type: the seed's "params"): a row of
        /// each other medication given with the patient's doses, of the drug type sent (0: any), from the "drug-dose-units"
        /// items Dose Patient sends, ','-separated, in the dose's sOtherMedsDoseInfo: the dose's id, date and giver, the drug
        /// and dose types' descriptions (code tables 115, 116) and the units; their number in the second table.</summary>
        static DataSet OtherMedsHistory(Store store, IDictionary<string, object> values, DataSet answer)
        {
            string Described(int table, string id) => (string)store.Find("CodeTableItem", new Dictionary<string, string> { ["CodeTableTypeID"] = table.ToString(), ["ID"] = id }).FirstOrDefault()?["Description"];
            string drugType = Convert.ToString(values["drug_type_id"]);
            DataTable rows = answer.Tables[0];
            foreach (JObject dose in store.Find("DosePatientDTO", new Dictionary<string, string> { ["patientID"] = Convert.ToString(values["patient_id"]) }))
                foreach (string[] given in Convert.ToString(dose["sOtherMedsDoseInfo"]).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(m => m.Split('-')))
                    if (drugType == "" || drugType == "0" || drugType == given[0])
                    {
                        DataRow row = rows.NewRow();
                        row["id"] = (int)dose["id"];
                        row["dosed_date"] = (DateTime)dose["SystemDate"];
                        row["drug_type_desc"] = Described(115, given[0]);
                        row["dose_type_desc"] = Described(116, given[1]);
                        row["dosed_by"] = (string)store.FindUserBy("UserID", Convert.ToString(dose["user_id"]))?["DisplayID"];
                        row["units"] = given[2];
                        rows.Rows.Add(row);
                    }
            answer.Tables[1].Rows[0]["total_records"] = rows.Rows.Count;
            return answer;
        }
    }
}
