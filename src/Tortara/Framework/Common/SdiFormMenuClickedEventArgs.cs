/*
 * Event data carrying a TortaraSmartItem and a string array of screen parameters.
 */
using System;

namespace Tortara.Framework.Common
{	
	public class SdiFormMenuClickedEventArgs : EventArgs 
	{
		public string[] ScreenParameters { get; set; }

		public TortaraSmartItem Item { get; set; }
	}
}
