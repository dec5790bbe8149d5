namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Rights under SecurityGroups.PatientInformation.
	/// </summary>
	public enum PatientInformationSecurityAccess
	{
		/// <summary>
		/// Editing the dose schedule on the intake information (intake popup). Value not given by
		/// the code.
		/// </summary>
		IntakeInformationTabCanEditIntakeSchedule = 62
	}
}
