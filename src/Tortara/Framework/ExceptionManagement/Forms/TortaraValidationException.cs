/*
 * Marks an exception as a validation failure: Type reports "TortaraValidationException", which
 * Error shows as a plain message box, and it keeps the control passed in.
 */
using Tortara.Framework.ExceptionManagement;
using System;
using System.Windows.Forms;

namespace Tortara.Framework.ExceptionManagement.Forms
{
	[Serializable]
	public class TortaraValidationException : TortaraException
	{
		private string sType = "";
		Control oControlFocus;
		public TortaraValidationException(string sMessage, Control controlFocus):
			base(sMessage)
		{
			sType = "TortaraValidationException";
			oControlFocus = controlFocus;
		}

		public override string Type
		{
			get
			{
				return sType;
			}
		}
	}
}
