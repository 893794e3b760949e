namespace RENNOTIA.Foundation.CALTANEX.Modal
{
	/// <summary>
	/// A message with a title and a row of buttons.
	/// </summary>
	public class DefaultModal : SysaNoModal<DefaultModal>
	{
		public string title;
		public string message;
		public ButtonConfig[] buttons;

		public static void Show(string title, string message, params ButtonConfig[] buttons)
		{
			DefaultModal modal = Create();
			modal.title = title;
			modal.message = message;
			modal.buttons = buttons;
		}
	}
}
