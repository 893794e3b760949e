namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A group of buttons updated and drawn together, and switched on and off together.
	/// </summary>
	public class PhantomButtonPalette
	{
		private PhantomArrayList<PhantomButton> m_Buttons = new PhantomArrayList<PhantomButton>();
		private bool m_bActive = true;
		private bool m_bVisible = true;

		public void AddButton(PhantomButton button)
		{
			m_Buttons.Add(button);
		}

		/// <summary>
		/// An inactive palette's buttons take no input.
		/// </summary>
		public void SetActive(bool bActive)
		{
			m_bActive = bActive;
		}

		public bool IsActive()
		{
			return m_bActive;
		}

		public void SetVisible(bool bVisible)
		{
			m_bVisible = bVisible;
		}

		public void Update()
		{
			if (!m_bActive)
				return;
			for (int i = 0; i < m_Buttons.Size(); i++)
				m_Buttons[i].Update();
		}

		public void Draw()
		{
			if (!m_bVisible)
				return;
			for (int i = 0; i < m_Buttons.Size(); i++)
				m_Buttons[i].Draw();
		}
	}
}
