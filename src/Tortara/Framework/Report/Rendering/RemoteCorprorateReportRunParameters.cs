/*
 * Carries ten independent string settings, each null until set, with no validation or link between
 * them, so a caller must fill every value it relies on.
 */
namespace Tortara.Framework.Report.Rendering {

    public class RemoteCorprorateReportRunParameters {
        /*
            Pendant je besoin de cet information à l'exécution d'un rapport d'entreprise
        */

        public string remoteReportUrl { get; set; }

        public string remoteClinicName { get; set; }

        public string remoteReportPath { get; set; }

        public string remoteReportUser { get; set; }

        public string remoteReportPassword { get; set; }

        public string remoteReportDomain { get; set; }

        public string remoteSqlInstanceName { get; set; }

        public string remoteDatabaseName { get; set; }

        /// <summary>
        /// Separate from remoteReportUser, so the database login can differ from the report login.
        /// </summary>
        public string remoteDatabaseUserName { get; set; }

        public string remoteDatabasePassword { get; set; }
    }
}
