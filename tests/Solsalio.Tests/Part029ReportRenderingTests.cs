/*
 * Checks three report helpers. GetParameterFromType turns a local ReportParameterInfo into a
 * server ParameterValue, choosing its text by the server parameter's declared type.
 * GetURLForReport builds the direct-render URL from the server address, the report path and the
 * parameters. GetRenderRequiredPreferences picks the report-server settings out of a preference
 * list. ServerPreferences supplies one complete list, which the failure test then breaks in one
 * place per case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReportExecutionService;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// How a report's parameters reach the report server (values by the server parameter's type,
    /// the direct-render URL) and how the server settings are read from the preferences.
    /// </summary>
    public class Part029ReportRenderingTests
    {
        /// <summary>
        /// For string, date and float types a null value is sent as empty text, while a null
        /// boolean is sent as lowercase "false". Non-null values go through their own text form, so
        /// true becomes "True" and 12 becomes "12".
        /// </summary>
        [Theory]
        [InlineData(ParameterTypeEnum.String, "abc", "abc")]
        [InlineData(ParameterTypeEnum.String, null, "")]
        [InlineData(ParameterTypeEnum.Boolean, true, "True")]
        [InlineData(ParameterTypeEnum.Boolean, null, "false")]
        [InlineData(ParameterTypeEnum.DateTime, null, "")]
        [InlineData(ParameterTypeEnum.Integer, 12, "12")]
        [InlineData(ParameterTypeEnum.Float, null, "")]
        public void AValueIsSentAsTextWithTheEmptyFormOfItsType(ParameterTypeEnum type, object value, string sent)
        {
            var server = new ReportExecutionService.ReportParameter { Name = "ClinicID", Type = type };
            // The local name differs in case from the server's, and the result carries the server
            // parameter's name.
            var local = new ReportParameterInfo("clinicid", value, 3);

            // The third argument is the value's runtime type; null has no type, so typeof(string)
            // is passed for it.
            ParameterValue pv = ReportRenderingHelperMethods.GetParameterFromType(server, local, value == null ? typeof(string) : value.GetType());

            Assert.Equal("ClinicID", pv.Name);
            Assert.Equal(sent, pv.Value);
        }

        /// <summary>
        /// A DBNull value passed with typeof(DBNull) gives a null Value for string, boolean and
        /// date parameters, and the text "0" for integer and float ones.
        /// </summary>
        [Theory]
        [InlineData(ParameterTypeEnum.String, null)]
        [InlineData(ParameterTypeEnum.Boolean, null)]
        [InlineData(ParameterTypeEnum.DateTime, null)]
        [InlineData(ParameterTypeEnum.Integer, "0")]
        [InlineData(ParameterTypeEnum.Float, "0")]
        public void ADbNullValueGoesWithoutValueExceptNumbersWhichSendZero(ParameterTypeEnum type, string sent)
        {
            var server = new ReportExecutionService.ReportParameter { Name = "EndDate", Type = type };

            ParameterValue pv = ReportRenderingHelperMethods.GetParameterFromType(server, new ReportParameterInfo("EndDate", DBNull.Value, 1), typeof(DBNull));

            Assert.Equal(sent, pv.Value);
        }

        [Fact]
        public void TheDirectRenderUrlListsParametersBySequenceWithNullForEmptyValues()
        {
            // Only ReportServer is set on the preferences, and the expected URL draws on nothing
            // else from them.
            var prefs = new ReportRenderingRequiredPreferences { ReportServer = "http://127.0.0.1/ReportServer" };
            // Parameters are listed by sequence number, not by list order: ClinicID (1), Title
            // (2), EndDate (3), Other (4). DBNull, empty text and null all become the literal text
            // null; only ClinicID keeps its value, 4.
            var render = new ReportRenderParameters
            {
                AssemblyName = "/Clinic/DailyDoses",
                ReportParameters = new List<ReportParameterInfo>
                {
                    new ReportParameterInfo("EndDate", DBNull.Value, 3),
                    new ReportParameterInfo("ClinicID", 4, 1),
                    new ReportParameterInfo("Title", "", 2),
                    new ReportParameterInfo("Other", null, 4)
                }
            };

            // The URL is the server, "?" and the report path, then rc:Parameters=false and
            // rs:Command=Render, then each parameter as name=value, all joined by &.
            Assert.Equal("http://127.0.0.1/ReportServer?/Clinic/DailyDoses&rc:Parameters=false&rs:Command=Render&ClinicID=4&Title=null&EndDate=null&Other=null",
                ReportWebRenderer.GetURLForReport(prefs, render));
        }

        /// <summary>
        /// The list has one entry per required setting, with names in mixed case. The timeout is
        /// the only value that varies, so the failure test can pass non-numeric text.
        /// </summary>
        private static List<Preference> ServerPreferences(string timeout = "300") => new List<Preference>
        {
            new Preference { PreferenceName = "DBPasswordForReporting", PreferenceValue = "p-enc" },
            new Preference { PreferenceName = "dbuserforreporting", PreferenceValue = "u-enc" },
            new Preference { PreferenceName = "ReportingDomain", PreferenceValue = "CLINIC" },
            new Preference { PreferenceName = "ReportingPassword", PreferenceValue = "rp-enc" },
            new Preference { PreferenceName = "ReportingUserName", PreferenceValue = "ru-enc" },
            new Preference { PreferenceName = "REPORTSERVER", PreferenceValue = "http://127.0.0.1/ReportServer" },
            new Preference { PreferenceName = "ReportRoot", PreferenceValue = "/Clinic" },
            new Preference { PreferenceName = "PrintReportDPI", PreferenceValue = "300" },
            new Preference { PreferenceName = "ReportWebServiceTimeout", PreferenceValue = timeout }
        };

        [Fact]
        public void TheServerSettingsAreReadByNameInAnyCase()
        {
            // Names are matched without regard to case: lowercase dbuserforreporting and uppercase
            // REPORTSERVER still fill DBUser and ReportServer.
            ReportRenderingRequiredPreferences read = ReportRenderingHelperMethods.GetRenderRequiredPreferences(ServerPreferences());

            Assert.Equal("u-enc", read.DBUser);
            Assert.Equal("p-enc", read.DBPassword);
            Assert.Equal("ru-enc", read.ReportingUser);
            Assert.Equal("http://127.0.0.1/ReportServer", read.ReportServer);
            Assert.Equal("300", read.ReportPrintDPI);
            // The timeout is parsed to an int, while the DPI is kept as text.
            Assert.Equal(300, read.ReportWebServiceTimeout);
        }

        /// <summary>
        /// The cases break the list in three ways: ReportRoot removed, a second ReportRoot added
        /// whose name differs only in case, or a timeout of "30s" that does not parse as a number.
        /// </summary>
        [Theory]
        [InlineData("missing")]
        [InlineData("twice")]
        [InlineData("30s")]
        public void AMissingOrRepeatedSettingOrATimeoutThatIsNoNumberFailsAsTortaraException(string fault)
        {
            List<Preference> prefs = ServerPreferences(fault == "30s" ? "30s" : "300");
            if (fault == "missing")
                prefs.RemoveAll(p => p.PreferenceName == "ReportRoot");
            if (fault == "twice")
                prefs.Add(new Preference { PreferenceName = "reportroot", PreferenceValue = "/Other" });

            // Each fault surfaces as a TortaraException with exactly one call-stack frame, and
            // that frame's source class is ReportRenderingHelperMethods.
            var ex = Assert.Throws<TortaraException>(() => ReportRenderingHelperMethods.GetRenderRequiredPreferences(prefs));
            Assert.Equal("ReportRenderingHelperMethods", ex.CallStack.Frames.Single().SourceClass);
        }
    }
}
