/*
 * Builds one log entry for each dose that was given, each with the bottle amounts it drew, and
 * writes them in a single batch to a DailyDosingLog. The log is opened with a folder next to the
 * program and the time of dosing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Solsalio.Client.UtilClasses.ClientLogging.DailyDosingLog;
using Solsalio.Client.UtilClasses.ClientLogging.DosingDailyLog;

namespace Solsalio.Client
{
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Writes the doses of the transaction just saved to this workstation's daily dosing log,
		/// the one DailyDosingLogPopup lists (the DailyDosingLogs folder beside the program).
		/// Skipped doses were not given and are left out. The transaction is already saved, so an
		/// error here is shown and dosing goes on to the charges.
		/// </summary>
		private void CreateDailyDosingLog()
		{
			const string METHOD_NAME = "CreateDailyDosingLog()";
			try
			{
				Tortara.Framework.Common.Forms.App app = (Tortara.Framework.Common.Forms.App)MainSDIForm.appObject;
				// The time is read once before the loop, so every entry in the transaction has the
				// same DosedDate, and the log is opened with that value too.
				DateTime dosedDate = DateTime.Now;
				List<DailyDosingLogEntry> entries = new List<DailyDosingLogEntry>();

				foreach (SingleDose singleDose in singleDoseCollection.Where(sd => !sd.SkipDose))
				{
					// A dose with no split collection gives an empty inventory list instead of
					// failing. The bulk unit type is written as Bulk and any other type as Unit.
					List<DailyDosingLogInventoryItem> inventory = (singleDose.splitInventoryCollection ?? new List<SplitInventory>()).Select(split => new DailyDosingLogInventoryItem
					{
						PrimaryBottleID = split.PrimarySourceBulkBottleId,
						SecondaryBottleID = split.SecondarySourceBulkBottleId,
						TertiaryBottleID = split.ThirdSourceBulkBottleId,
						InvUnitTypeDesc = split.UnitTypeId == (int)InventoryUnitTypes.enuBulk ? "Bulk" : "Unit",
						TotalDoseAmount = split.TotalDoseAmount,
						SubtractedAmountPrimaryBottle = split.PrimaryAmount,
						SubtractedAmountSecondaryBottle = split.SecondaryAmount,
						SubtractedAmountTertiaryBottle = split.ThirdAmount
					}).ToList();

					// Each entry gets a new RecordID. The dose type text comes from the first
					// split when there is one, and otherwise from the dose type box.
					entries.Add(new DailyDosingLogEntry
					{
						RecordID = Guid.NewGuid(),
						WorkstationID = app.MachineName,
						UserID = app.UserID,
						UserDisplayID = app.UserName,
						PatientID = singleDose.PatientID,
						PatientDisplayID = dose.patientInfo?.DisplayID,
						DoseNumber = singleDose.DoseNumber,
						DoseAmt = singleDose.DoseAmount,
						DrugTypeID = singleDose.DrugTypeId,
						DrugTypeDesc = cboDrugType.Text,
						DoseTypeID = singleDose.PrimaryDoseTypeId,
						DoseTypeDesc = inventory.Count > 0 ? singleDose.splitInventoryCollection[0].PrimaryDoseTypeDesc : cboDoseType.Text,
						DosedDate = dosedDate,
						TakeOnDate = singleDose.TakeOnDate,
						IsTakeout = singleDose.TakeOut,
						Inventory = inventory
					});
				}

				// The folder is located from the executing assembly, not the working directory.
				string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\DailyDosingLogs";
				// The using block disposes the log once the batch is added, even when Add throws.
				using (DailyDosingLog dailyLog = new DailyDosingLog(path, dosedDate))
				{
					dailyLog.Add(entries);
				}
			}
			catch (TortaraException ne)
			{
				// The method is added to the call stack before the error is shown, so the message
				// shows where the failure passed.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ne);
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}
	}
}
