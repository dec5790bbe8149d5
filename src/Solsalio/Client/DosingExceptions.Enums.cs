/*
 * Declares this form's nested enumerations: ordered grid columns, and detail and exception tabs
 * numbered from one.
 */
using System.Windows.Forms;

namespace Solsalio.Client
{
    public partial class DosingExceptions : System.Windows.Forms.Form
    {
		#region enums & Inner Classes

		/// <summary>
		/// Values are implicit from zero, so colPatientID is 0 and colExceptionTypeID is 19;
		/// inserting or reordering members shifts every later value.
		/// </summary>
		enum gridColumns
		{
			colPatientID, colDoseDate, colTakeOnDate, colNumber, colDrugTypeDesc, colDoseTypeDesc, colInvUnitType, colPhase, colAmount,
				colBottles, colEmptyBottles, colSTO, colDisplayID, colTOs, colDrugTypeID, colDoseTypeID, colInvUnitTypeID, colVoid,
				colSplitDose, colExceptionTypeID
		}

		public enum CurrentDetailTab  { enuVomitIntake = 1, enuTODoseIncrease, enuReDose, enuReturnedEarly};
		public enum CurrentExceptionTab { enuExceptionType = 1, enuDetails, enuCDB, enuExceptionSummary }

		#endregion
    }
}
