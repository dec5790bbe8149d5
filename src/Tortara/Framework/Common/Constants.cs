namespace Tortara.Framework.Common
{
	/// <summary>
	/// Fixed ids the client screens compare against: security types and sections, order types and
	/// document types, as the database stores them.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Security types passed as the first argument of the SecurityAccessCollection checks:
		/// 1 guards a screen (its SecurityObjectID), 7 an administrative function.
		/// </summary>
		public enum ModuleList
		{
			ScheduledActivity = 1,
			AdministrativeFunctions = 7
		}

		/// <summary>
		/// Administrative functions (security type 7). 10 allows cancelling a completed event,
		/// as the review-events screen checks it.
		/// </summary>
		public enum AdministrationSections
		{
			ResetDatabaseStatuses = 10
		}

		/// <summary>
		/// Task group ids; 0 is no group (a case note id of 0 for MainForm.AllowChange).
		/// </summary>
		public static class TaskGroups
		{
			public const int NoTaskGroup = 0;
		}

		/// <summary>
		/// Order type ids (order_type_id). The six dose-change types are the ones the dosing
		/// screen applies through the order's dose change details (2, 3, 5, 9, 11, 12).
		/// </summary>
		public enum OrderTypes
		{
			Methadose = 1,
			DoseChange = 2,
			DoseChangeWithAmountXX = 3,
			TakeHomeFrequencyChange = 4,
			Detox = 5,
			PatientTransfer = 6,
			StartMaintenance = 9,
			StartDetox = 11,
			TitrateDownHold = 12
		}

		/// <summary>
		/// Document type ids: 10005 stored form documents, 10006 clinic documents, 10007 patient
		/// documents.
		/// </summary>
		public enum DocumentType
		{
			JavaScriptForm = 10005,
			WebControlForm = 10006,
			MappedDocument = 10007
		}
	}
}
