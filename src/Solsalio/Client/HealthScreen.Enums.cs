using Solsalio.Client;
using Microsoft.Win32;
using Tortara.Framework.Biometrics;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Identity.Client;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;
using VBObjectsAlpha;
using VBObjectsAlpha.AccountingUtils;
using VBObjectsAlpha.Constants;
using Solsalio.Client.Pump;

namespace Solsalio.Client
{
    public partial class HealthScreen : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Enums
        /// <summary>
        /// Enumerates the detail grid column numbers.
        /// </summary>
        enum grdColDetail
        {
            /// <summary>
            /// Defines the ID column.
            /// </summary>
            id,

            /// <summary>
            /// Defines the test ID column.
            /// </summary>
            test_id,

            /// <summary>
            /// Defines the test type ID column.
            /// </summary>
            test_type_id,

            /// <summary>
            /// Defines the test name column.
            /// </summary>
            test_name,

            /// <summary>
            /// Defines the low value column.
            /// </summary>
            low_value,

            /// <summary>
            /// Defines the high value column.
            /// </summary>
            high_value,

            /// <summary>
            /// Defines the test value column.
            /// </summary>
            test_value,

            /// <summary>
            /// Defines the out of range column.
            /// </summary>
            out_of_range
        }
        /// <summary>
        /// Enumerates the detail grid column indices.
        /// </summary>
        enum gridColDetail
        {
            /// <summary>
            /// References the detail ID column in the grid.
            /// </summary>
            Id,

            /// <summary>
            /// References the detail test ID column in the grid.
            /// </summary>
            TestId,

            /// <summary>
            /// References the detail test type ID column in the grid.
            /// </summary>
            Test_type_id,

            /// <summary>
            /// References the detail test name column in the grid.
            /// </summary>
            Test_Name,

            /// <summary>
            /// References the detail low value column in the grid.
            /// </summary>
            low_value,

            /// <summary>
            /// References the detail high value column in the grid.
            /// </summary>
            high_value,

            /// <summary>
            /// References the detail test value column in the grid.
            /// </summary>
            test_value,

            /// <summary>
            /// References the detail out of range column in the grid.
            /// </summary>
            out_of_range
        }
        /// <summary>
        /// Enumerates the health screen grid column indices.
        /// </summary>
        enum gridColMaster
        {
            /// <summary>
            /// References the test ID column in the grid.
            /// </summary>
            colTestId,

            /// <summary>
            /// References the patient ID column in the grid.
            /// </summary>
            colPatientId,

            /// <summary>
            /// References the test date column in the grid.
            /// </summary>
            colTestDate,

            /// <summary>
            /// References the BPM column in the grid.
            /// </summary>
            colBPM,

            /// <summary>
            /// References the RPM column in the grid.
            /// </summary>
            colRPM,

            /// <summary>
            /// References the high blood pressure column in the grid.
            /// </summary>
            colBPHigh,

            /// <summary>
            /// References the low blood pressure column in the grid.
            /// </summary>
            colBPLow,

            /// <summary>
            /// References the HIV column in the grid.
            /// </summary>
            colHIV,

            /// <summary>
            /// References the TB column in the grid.
            /// </summary>
            colTB,

            /// <summary>
            /// References the pregnancy column in the grid.
            /// </summary>
            colPregnancy,

            /// <summary>
            /// References the comments column in the grid.
            /// </summary>
            colComments,

            /// <summary>
            /// References the height column in the grid.
            /// </summary>
            colHeight,

            /// <summary>
            /// References the weight column in the grid.
            /// </summary>
            colWeight,

            /// <summary>
            /// References the HEP C column in the grid.
            /// </summary>
            colHepC,

            /// <summary>
            /// References the 02 level column in the grid.
            /// </summary>
            col02Level,

            /// <summary>
            /// References the body temperature column in the grid.
            /// </summary>
            colBodyTemperature,

            /// <summary>
            /// References the RPR column in the grid.
            /// </summary>
            colRPR,

            /// <summary>
            /// References the entered by column in the grid.
            /// </summary>
            colEnteredBy,

            /// <summary>
            /// References the signed column in the grid.
            /// </summary>
            colSigned,

            /// <summary>
            /// References the Covid column in the grid.
            /// </summary>
            colCovid
        }
        /// <summary>
        /// Tracks whether the screen is idle, adding a new screening or editing an existing one;
        /// noneMode is the first member, so it is the default value of the enum.
        /// </summary>
        enum modes
        {
            /// <summary>
            /// Implies no mode.
            /// </summary>
            noneMode,
            /// <summary>
            /// Implies new mode.
            /// </summary>
            newMode,
            /// <summary>
            /// Implies edit mode.
            /// </summary>
            editMode
        };
        #endregion
    }
}
