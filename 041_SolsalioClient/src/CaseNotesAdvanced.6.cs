using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Collections;
using Tortara.Framework.Common.Resource;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Collections;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Forms.GridControl;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Tortara.Framework.WebAPI.Shared.Counseling.Clients;
using Tortara.Framework.WebAPI.Shared.Counseling.Medications;
using Tortara.Framework.WPF.Controls;
using Tortara.Framework.WPF.Forms;
using Tortara.Framework.WPF.Forms.FormHost;
using Xceed.Grid;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;
using MessageBox = System.Windows.MessageBox;

namespace Solsalio.Client {
    public partial class CaseNotesAdvanced:MethCenteredSDIChildDoc,ISolsalioForm {
    }
}
