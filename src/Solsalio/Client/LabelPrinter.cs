/*
 * Holds label layout settings and stages label records through the pharmacy preparation service
 * wrappers. Retrieve turns a LabelOptions value into a statement name, runs a stored procedure,
 * and hands the first row to FillProperties, which copies it onto a LabelPrinter.
 * FillPrepIndividualLabels validates its input, optionally clears earlier staged labels, inserts
 * padding records for the starting label position, and then inserts one record per dose, or one
 * multi-dose-bottle record. FillPrepAllLabelsRange stages records for a dispense date range and
 * then adds padding. Each service call is blocked on with .Result, and each method with a try
 * block rewraps failures as TortaraException with the class and method name recorded.
 */
using System;
using System.Data;
using System.Collections;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using static Solsalio.Common.MethEnumerators;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.PrepCode;
using System.Threading.Tasks;

namespace Solsalio.Client
{
	/// <summary>
	/// Retrieve and FillProperties write settings onto the poLabelPrinter argument and return it,
	/// and this may be a different instance from the one the method is called on.
	/// </summary>
	[Serializable()] 
	internal class LabelPrinter : MarshalByRefObject, ICloneable
	{
		#region Private Class Members...
		/// <summary>
		/// Retrieve sets this field to the requested option, and FillPrepIndividualLabels sets it
		/// to PatientDosingLabel even when validation then fails; FillProperties never changes it.
		/// </summary>
		private Solsalio.Common.MethEnumerators.LabelOptions meLabelOption;
		private int miLabelType;
		private int miRows;
		private int miColumns;
		private string msLabelMessage;
		private string msLabelDesc;
		/// <summary>
		/// Filled from the report_id column; Clone does not copy it, so a clone has ReportId 0.
		/// </summary>
		private int miReportId;
		/// <summary>
		/// Set only through the string constructor or the ServerName property; Clone does not carry
		/// it over, so a clone has null here.
		/// </summary>
		private string _servername; 
		#endregion

		#region Public Members...
		public LabelOptions LabelOption
		{
			get {return meLabelOption;}
			set {meLabelOption = value;}
		}
		public int LabelType
		{
			get {return miLabelType;}
			set {miLabelType = value;}
		}
		public int Rows
		{
			get {return miRows;}
			set {miRows = value;}
		}
		public int Columns
		{
			get {return miColumns;}
			set {miColumns = value;}
		}
		public int ReportId
		{
			get {return miReportId;}
			set {miReportId = value;}
		}
		public string LabelMessage
		{
			get {return msLabelMessage;}
			set {msLabelMessage = value;}
		}
		public string LabelDescription
		{
			get {return msLabelDesc;}
			set {msLabelDesc = value;}
		}
        public string ServerName
        {
            get { return _servername; }
            set { _servername = value; }
        }

		#endregion
		/// <summary>
		/// Pushed together with each method's METHOD_NAME onto a TortaraException's CallStack, or
		/// passed when a new TortaraException is created.
		/// </summary>
		private string CLASS_NAME = "LabelPrinter";
		public LabelPrinter()
		{
		}
        public LabelPrinter(string psServerName)
        {
            ServerName = psServerName;
        }

		#region Private Methods...
		/// <summary>
		/// Copies layout settings from the first row of the first table onto poLabelPrinter and
		/// returns that same object. With no rows the object comes back unchanged. A DBNull numeric
		/// column becomes an empty string, which Convert.ToInt32 rejects, so the call fails as a
		/// TortaraException.
		/// </summary>
		public LabelPrinter FillProperties(DataSet dsData, LabelPrinter poLabelPrinter)
		{
			string METHOD_NAME = "FillProperties";
			try
			{				
				if(dsData.Tables[0].Rows.Count > 0 )
				{
					poLabelPrinter.LabelType = Convert.ToInt32(dsData.Tables[0].Rows[0]["label_type_ID"].ToString());
					poLabelPrinter.Columns = Convert.ToInt32(dsData.Tables[0].Rows[0]["Columns"].ToString());
					poLabelPrinter.Rows = Convert.ToInt32(dsData.Tables[0].Rows[0]["Rows"].ToString());
					poLabelPrinter.LabelMessage = dsData.Tables[0].Rows[0]["LABEL_MESSAGE"].ToString();
					poLabelPrinter.LabelDescription = dsData.Tables[0].Rows[0]["DESCRIPTION"].ToString();
					poLabelPrinter.ReportId = Convert.ToInt32(dsData.Tables[0].Rows[0]["report_id"].ToString());
				}
				return poLabelPrinter;
			}
			catch(TortaraException e)
			{
				// throw(e) rethrows the same object, so its .NET stack trace restarts here, while
				// CallStack keeps the pushed class and method frames.
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw(e);
			}
			catch(SqlException ex)
			{
				// SqlException and every other exception are wrapped the same way, with an empty
				// message and the original as inner exception.
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
		}
        /// <summary>
        /// Returns without staging anything when Validate fails. Records are inserted one service
        /// call at a time, so a failure partway through leaves the earlier padding and dose records
        /// in place.
        /// </summary>
        public void FillPrepIndividualLabels(int piSiteId, int piUserId, string psWorkStationId, string psProgramArea, string pdteDispenseDate, string pdteTakeOnDate, int piPatientId, double pdblDoseAmount, int piDoseNumber, int piNumDoses, int piStartingLabel, int piDrugType, int piDoseType, string psSDInstructions, string psMDInstructions, bool pbMultiDoseBottle, string psRxNumber, bool pbDeletePreviousRecords, bool pbDetoxBlind, bool pbDetoxCurrently, LabelOptions peLabelOptions, bool pbGuestDosing, bool pbPreference, bool checkForWarningMsgOverrides, string warningMsg)
        {
            string METHOD_NAME = "FillPrepIndividualLabels";
            Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation oPreparation = new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation();
            string sTakeOnDate = "";
            meLabelOption = LabelOptions.PatientDosingLabel;
            try
            {
                // The dispense date and starting label are checked before any delete or insert, so
                // rejected input leaves staged records untouched.
                if (Validate(piStartingLabel, pdteDispenseDate, peLabelOptions, piNumDoses, piDoseNumber))
                {
                    // Clears labels staged for this site, user, workstation and program area
                    // before padding is added, so the new run does not print beside an older one.
                    if (pbDeletePreviousRecords == true)
                    {
                        DeleteAllLabels(piSiteId, piUserId, psWorkStationId, psProgramArea);
                    }
                    int loop, iGenerateStartDose, iGenerateEndDose;
                    // Example with piNumDoses 3: dose number 1 without preference gives passes 2
                    // to 4, which is three records. With preference it gives passes 1 to 3. Dose
                    // number 2 gives passes 1 to 4, which is four records.
                    if (piDoseNumber > 1 || pbPreference == true)
                    {
                        iGenerateStartDose = 1;
                        if (piDoseNumber == 1)
                        {
                            iGenerateEndDose = piNumDoses;
                        }
                        else
                        {
                            iGenerateEndDose = piNumDoses + 1;
                        }
                    }
                    else
                    {
                        iGenerateStartDose = 2;
                        iGenerateEndDose = piNumDoses + 1;
                    }
                    // With no take-on date, every record uses the dispense date string as its
                    // take-on date, with no per-dose offset.
                    if (pdteTakeOnDate == "")
                    {
                        sTakeOnDate = pdteDispenseDate;
                    }
                    int quantity;
                    // A multi-dose bottle collapses the range to one pass that carries the full
                    // count. For example, piNumDoses 5 gives one record with iQuantity 5, dated by
                    // the start pass.
                    if (pbMultiDoseBottle == true)
                    {
                        iGenerateEndDose = iGenerateStartDose;
                        quantity = piNumDoses;
                    }
                    else
                    {
                        quantity = 1;
                    }

                    // Starting label 4 gives 3 padding records. A negative starting label passes
                    // Validate and gives no padding records, and padding left by an earlier run is
                    // still removed.
                    InsertPaddingLabels(piSiteId, piStartingLabel - 1, piUserId, psWorkStationId, psProgramArea);

                    for (loop = iGenerateStartDose; loop <= iGenerateEndDose; loop++)
                    {
                        if (pdteTakeOnDate != "")
                        {
                            // Parsed with the current culture on every pass. An unparsable string
                            // fails as a TortaraException, and records inserted on earlier passes
                            // stay in place.
                            DateTime dte = Convert.ToDateTime(pdteTakeOnDate);
                            // Pass 1 keeps the take-on date, and pass 3 adds two days. When the
                            // range starts at 2, the first record is dated one day after
                            // pdteTakeOnDate.
                            dte = dte.AddDays(loop - 1);
                            // DateTime.ToString() uses the current culture's general format, time
                            // of day included, so the service receives that text rather than the
                            // caller's original format.
                            sTakeOnDate = dte.ToString();
                        }

                        oPreparation = new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation();
                        oPreparation.iUserID = piUserId;
                        oPreparation.sWorkstationID = psWorkStationId;
                        oPreparation.sProgramArea = psProgramArea;
                        oPreparation.iPatientID = piPatientId;
                        oPreparation.dblDoseAmount = pdblDoseAmount;
                        oPreparation.iDoseNumber = piDoseNumber;
                        oPreparation.dteDispenseDate = pdteDispenseDate;
                        oPreparation.dteTakeOnDate = sTakeOnDate;
                        oPreparation.iDrugTypeId = piDrugType;
                        oPreparation.iPrimaryDoseTypeId = piDoseType;
                        oPreparation.bMultiDoseBottle = pbMultiDoseBottle;
                        oPreparation.sMultiDoseInstructions = psMDInstructions;
                        oPreparation.iQuantity = quantity;
                        oPreparation.sRxNumber = psRxNumber;
                        oPreparation.bDetoxBlind = pbDetoxBlind;
                        oPreparation.bDetoxCurrent = pbDetoxCurrently;
                        oPreparation.bGuestDosing = pbGuestDosing;
                        oPreparation.sLabelInstructions = psSDInstructions;
                        // checkForWarningMsgOverrides does not go on the record; it travels on the
                        // PrepDTO below.
                        oPreparation.WarningMsg = warningMsg;


                        // sTakeOnDate can be empty here only when both date strings were empty,
                        // because an empty take-on date was replaced by the dispense date above.
                        if (sTakeOnDate == "")
                        {
                            oPreparation.dteTakeOnDate = null;
                        }
                        if (pdteDispenseDate == "")
                        {
                            oPreparation.dteDispenseDate = null;
                        }

                        // .Result blocks until the insert finishes, so records go in one at a time
                        // in loop order. Service failures arrive wrapped in AggregateException and
                        // are rewrapped by the general catch, not the TortaraException one.
                        var i = Task.Run(() => PreparationServiceWrapper.Insert(new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PrepDTO
                        {
                            SiteID = piSiteId,
                            PrepRecord = oPreparation,
                            CheckForMessageOverrides = checkForWarningMsgOverrides
                        }
                        )).Result;
                    }
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (e);
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
		/// <summary>
		/// Stages only padding, with site 0, user 0 and an empty workstation and program area. A
		/// starting label of 1 just clears old padding and inserts nothing.
		/// </summary>
		public void PrintAllRxLabels(int piStartingLabel)
		{
			string METHOD_NAME = "PrintAllRxLabels";
			try
			{
				InsertPaddingLabels(0, piStartingLabel-1, 0, "", "");
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw(e);
			}
			catch(SqlException ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
		}
		public void FillPrepAllLabelsRange(string pdteDispenseDate, string pdteDispenseEndDate, int piStartingLabel, int piUserID, int piSiteId, string psWorkStationId, string psProgramArea, bool pbIncludeAbsent, bool pbDeletePreviousRecords)
		{
			string METHOD_NAME = "FillPrepAllLabelsRange";
			try
			{
				// Records for the date range are staged first and padding is added afterwards. The
				// delete flag is forwarded to the service rather than acted on here.
				FillPreparationsTable(pdteDispenseDate, pdteDispenseEndDate, pbIncludeAbsent, piUserID, piSiteId, psWorkStationId, psProgramArea, pbDeletePreviousRecords);

				InsertPaddingLabels(piSiteId, piStartingLabel-1, piUserID, psWorkStationId, psProgramArea);
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw(e);
			}
			catch(SqlException ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
		}
		/******************************************************************************/
		//the application should make sure that these fields are filled out before initialize is called
		/******************************************************************************/
        public bool Validate(int piStartingLabel, string pdteDspenseDate, LabelOptions peLabelOptions, int piNumDoses, int piDoseNumber)
		{
			string METHOD_NAME = "Validate";
			try
			{
                // Returns false instead of throwing for rejected input. A starting label of 0
                // fails, but negative values pass.
                if (piStartingLabel == 0)
                {
                    return false;
                }
                // Only urine cup labels may have an empty dispense date. The test compares against
                // "" only, so a null date passes this check.
                if (pdteDspenseDate == "" && peLabelOptions != LabelOptions.UrineCupLabel)
                {
                    return false;
                }
                // A zero or negative dose count is rejected only for dose number 1. Dose number 2
                // with 0 doses passes, and FillPrepIndividualLabels then runs pass 1 to 1,
                // inserting one record.
                if (piNumDoses <= 0 && piDoseNumber == 1)
                {
                    return false;
                }
                
				return true;
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw(e);
			}
			catch(SqlException ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,ex);
			}
		}
        public void DeleteAllLabels(int piSiteId, int piUserId, string psWorkstationId, string psProgramArea)
        {
            string METHOD_NAME = "DeleteAllLabels";
            try
            {
                // Clears staged labels for the given site, user, workstation and program area. The
                // result is ignored, and waiting on .Result keeps callers from inserting before
                // the delete finishes.
                var i = Task.Run(() => PreparationCollectionServiceWrapper.DeleteAll(piSiteId, piUserId, psWorkstationId, psProgramArea)).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (e);
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        public LabelPrinter Retrieve(LabelOptions peLabelOptions, LabelPrinter poLabelPrinter)
        {
            string METHOD_NAME = "Retrieve";
            DataSet dsData = new DataSet();
            string msType = "";
            // Sets this instance's option even though the retrieved settings are written onto
            // poLabelPrinter.
            meLabelOption = peLabelOptions;
            try
            {
                // An option not listed here leaves msType empty, and the procedure is still called
                // with "". If that returns no rows, poLabelPrinter comes back unchanged.
                switch (peLabelOptions)
                {
                    case LabelOptions.DosingLabel:
                        msType = "Dosing Labels";
                        break;
                    case LabelOptions.InventoryLabel:
                        msType = "Inventory Labels";
                        break;
                    case LabelOptions.PatientDosingLabel:
                        msType = "Patient Dosing Labels";
                        break;
                    case LabelOptions.RxLabel:
                        msType = "Rx Labels";
                        break;
                    case LabelOptions.BagTag:
                        msType = "Bag Labels";
                        break;
                    case LabelOptions.UrineCupLabel:
                        msType = "UA Labels";
                        break;
                    case LabelOptions.BulkBarcodeLabel:
                        msType = "Bulk Barcode Labels";
                        break;
                    case LabelOptions.ReceiptLabel:
                        msType = "Receipts";
                        break;
                }

                ArrayList arrayParameters = new ArrayList();
                // The statement name is sent as an input VarChar of length 50.
                arrayParameters.Add(CommonMethods.CreateParamObject("@Statement", SqlDbType.VarChar, 50, ParameterDirection.Input, msType));
                dsData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("retrieve_label_preparation_p", false, arrayParameters)).Result;
                poLabelPrinter = FillProperties(dsData, poLabelPrinter);
                return poLabelPrinter;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (e);
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
		#endregion
		#region ICloneable Members

		public object Clone()
		{
			// Copies six settings into a new instance. ReportId and ServerName are left at their
			// defaults of 0 and null.
			return new LabelPrinter
			{
				LabelDescription = LabelDescription,
				LabelMessage = LabelMessage,
				LabelOption = LabelOption,
				LabelType = LabelType,
				Rows = Rows,
				Columns = Columns
			};
		}

		#endregion
		/******************************************************************************/
		//InsertPaddingLables is used to add labels to the preparation table whenever the
		//beginning row or page is away from the beginning of the label bunch (page) in order to
		//get that row (or page) to print
		/******************************************************************************/
        public void InsertPaddingLabels(int piSiteId, int piNumLabels, int piUserId, string psWorkstationId, string psProgramArea)
        {
            string METHOD_NAME = "InsertPaddingLabels";
            try
            {
                //remove padding labels left from an earlier run so no extra labels are printed
                var z = Task.Run(() => PreparationServiceWrapper.DeletePaddingLabels()).Result;

                // piNumLabels 3 inserts three records. A value of 0 or below skips the loop.
                for (int i = 1; i <= piNumLabels; i++)
                {
                    //it doesn't matter what other fields for that label record is
                    Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation oPreparation = new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.Preparation();
                    oPreparation.iUserID = piUserId;
                    oPreparation.sWorkstationID = psWorkstationId;
                    oPreparation.sProgramArea = psProgramArea;
                    // Padding records carry patient 0, drug and dose type 1, empty text fields,
                    // and no dates, dose or quantity values.
                    oPreparation.iPatientID = 0;
                    oPreparation.iDrugTypeId = 1;
                    oPreparation.iPrimaryDoseTypeId = 1;
                    oPreparation.sLabelInstructions = "";
                    oPreparation.sMultiDoseInstructions = "";
                    oPreparation.sRxNumber = "";

                    var x = Task.Run(() => PreparationServiceWrapper.Insert(
                        new Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation.PrepDTO
                        {
                            SiteID = piSiteId,
                            PrepRecord = oPreparation,
                            CheckForMessageOverrides = false
                        })).Result;
                }
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (e);
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        public void FillPreparationsTable(string pdteDispenseDateStart, string pdteDispenseDateEnd, bool pbIncludeAbsentPatients, int piUserId, int piSiteId, string psWorkstationId, string psProgramArea,  bool pbDeletePreviousRecords)
        {
            string METHOD_NAME = "FillPreparationsTable";
            try
            {
                // One service call stages the whole range. The date strings are passed as given,
                // along with the absent-patient and delete flags, and the result is ignored.
                var x = Task.Run(() => PreparationCollectionServiceWrapper.Insert(pdteDispenseDateStart, pdteDispenseDateEnd, piUserId, piSiteId, psWorkstationId, psProgramArea, pbIncludeAbsentPatients, pbDeletePreviousRecords)).Result;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw (e);
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
	}
}
