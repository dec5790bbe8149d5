using System;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Shared;
using Solsalio.Client.Pump;

namespace Solsalio.Client
{
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Event_Handlers
		/// <summary>
		/// Event Handler for Dose From Pump check changes
		/// </summary>
		/// <param name="sender">NCheckBox</param>
		/// <param name="e">EventArgs</param>
		private void chkDoseFromPump_CheckedChanged(object sender, EventArgs e)
		{
			string CURR_METHOD = "chkDoseFromPump_CheckedChanged";
			try
			{
				if (chkDoseFromPump.Checked)
				{
					// using Zing, so remove the flag if it exists
					dose?.flagCollection?.RemoveAll(f => f.Notes.Contains("Zing"));
					pumpInfo.IgnoreZingConfiguration = true;
				}
				else
				{
					// not using Zing, so determine if the rx needs the flag; if so, add it
					SetZingMaxDoseAmountFlagState();
				}
			}
			catch (TortaraException nlEx)
			{
				// Record this method on the call stack before showing the error, so the shown
				// trace includes it.
				nlEx.CallStack.Push(CLASS_NAME, CURR_METHOD);
				Tortara.Framework.Common.Error.Show(nlEx);
			}
			catch (System.Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURR_METHOD, ex));
			}
		}
		#endregion Event_Handlers


		private void SetZingMaxDoseAmountFlagState()
		{
			// flagType is only read when a flag is needed.
			if (ZingMaxDoseAmountFlagNeeded(out string flagType))
			{
				// When dose or flagCollection is null, the lifted negation is null and "?? true"
				// turns it into true, so the flag is still added. An existing Zing flag blocks a
				// second copy.
				if (!this.dose?.flagCollection?.Where(f => f.Notes.Contains("Zing")).Any() ?? true)
				{
					AddTempFlag(flagType, 1);
				}
			}
			else
			{
				this.dose?.flagCollection?.RemoveAll(f => f.Notes.Contains("Zing"));
			}
		}
	}
}
