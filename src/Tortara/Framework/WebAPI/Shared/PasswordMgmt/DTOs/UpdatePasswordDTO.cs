/*
 * Request data for a password change: user and old password ids, current and new password, and
 * reuse days.
 */
namespace Tortara.Framework.WebAPI.Shared.PasswordMgmt.DTOs
{
	public class UpdatePasswordDTO
	{
		public int DaysForReuse { get; set; }
		public Password CurrentPassword { get; set; }
		public int UserID { get; set; }
		public int OldPasswordID { get; set; }
		public string NewPassword { get; set; }
	}
}
