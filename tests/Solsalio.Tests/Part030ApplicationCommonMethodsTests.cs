using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Common;
using Tortara.Framework.WebAPI.Common.Common;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Tortara.Framework.WebAPI.Common ApplicationCommonMethods against the server stand-in: a return date is the last dose's
    /// date and the days the drug type's frequency gives the dose and its take-outs, moved past the
    /// days the clinic is closed; and the sign of a year count (FrameworkCommonMethods.DateDiff).
    /// </summary>
    public class Part030ApplicationCommonMethodsTests : IDisposable
    {
        private readonly Part041ServerStandIn server = new Part041ServerStandIn();

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void AReturnDateCoversTheDoseAndTakeOutsByTheDrugTypesFrequencyAndSkipsADayTheClinicIsClosed()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                // a drug type dosed every 24 hours, inserted as the Drug Types screen inserts it
                var table = new DataTable("Table");
                table.Columns.Add("id", typeof(int));
                table.Columns.Add("description", typeof(string));
                table.Columns.Add("frequency", typeof(int));
                table.Rows.Add(0, "Test drug", 24);
                var rows = new DataSet();
                rows.Tables.Add(table);
                DataSet saved = Task.Run(() => RemoteDataAccessServiceWrapper.InsertData("drug_types_save_p", rows)).Result;
                int drugType = Convert.ToInt32(saved.Tables[0].Rows[0]["id"]);
                Assert.Equal(24, ApplicationCommonMethods.GetFrequencyForDrugType(server.Url, drugType));

                // Friday's dose and two take-outs cover three days, to Monday; the clinic closed on
                // Mondays, Tuesday
                Preferences preferences = window.Form.appObject.Preferences;
                preferences.Single(p => p.PreferenceName == "ClinicOpenMonday").PreferenceValue = "False";
                string friday = new DateTime(2026, 12, 11).ToShortDateString();
                Assert.Equal(new DateTime(2026, 12, 15).ToShortDateString(), ApplicationCommonMethods.CalculateReturnDate(server.Url, preferences, friday, drugType, 2));
            }
        }

        [Fact]
        public void ALaterEndDateGivesAPositiveYearCountAsItDoesDays()
        {
            DateTime start = new DateTime(2024, 3, 1), end = new DateTime(2026, 3, 1);
            Assert.Equal(730, FrameworkCommonMethods.DateDiff(start, end, "d"));
            Assert.Equal(2, FrameworkCommonMethods.DateDiff(start, end, "yyyy"));
            Assert.Equal(2, Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.OrderDoseChangeDtlCollection.DateDiff(start, end, "yyyy"));
        }
    }
}
