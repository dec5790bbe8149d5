namespace Tortara.Framework.WebAPI.Shared.Parameters
{
	/// <summary>
	/// The kind of object that owns a parameter set. The numbers are fixed values, so do not
	/// renumber them.
	/// </summary>
	public enum ParameterSourceTypes
	{
		/// <summary>No source chosen yet.</summary>
		Unknown = 0,
		Report = 1,
    DataExportSource = 2,
	}
}
