/*
 * Shows a popup whose grid is filled, during construction, with third-party drug mappings fetched
 * through a service wrapper for the main form's server. Fetch errors are wrapped and thrown out of
 * the constructor. The cancel button sets a Cancel dialog result and signals the base control that
 * it is closing.
 */
using System;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WPF;
using System.Windows.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// Interaction logic for ThirdPartyDrugDoseMappings.xaml
    /// </summary>
    public partial class ThirdPartyDrugDoseMappings : BaseWPFPopupcontrol
    {
        private const string CLASS_NAME = nameof(ThirdPartyDrugDoseMappings);
        public ThirdPartyDrugDoseMappings(int height, int width, MainForm mainForm) : base(height, width, mainForm)
        {
            InitializeComponent();

            // Runs during construction, so a failed fetch stops the popup from being created.
            this.GetData();
        }

        private void GetData()
        {
            string METHOD = nameof(GetData);

            try
            {
                // The caller waits on Result until the service call finishes. Failures surface as
                // an AggregateException, so they land in the general Exception branch instead of
                // the TortaraException one.
                var mappings = System.Threading.Tasks.Task.Run(() => { return ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(MainSDIForm.Server, 1); }).Result;

                this.dataGridMain.ItemsSource = mappings;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD, ex);
            }
        }

        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var METHOD = nameof(btnCancel_Click);
            try
            {
                // Set before the close notification so the result is already in place when closing
                // is handled.
                this.DialogResult = DialogResult.Cancel;
                // The arguments carry the user-closing reason with cancel set to false.
                OnControlClosed(new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD);
                Error.Show(ne);
            }
            catch (SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD, ex));
            }
        }
    }
}
