using System;

namespace RENNOTIA.Foundation.CALTANEX.Modal
{
	/// <summary>
	/// A modal button: its label and what pressing it does.
	/// </summary>
	public class ButtonConfig
	{
		public string label;
		public Action onClick;

		public ButtonConfig(string label, Action onClick)
		{
			this.label = label;
			this.onClick = onClick;
		}
	}
}
