/*
 * Tracks one clickable screen area. Update reads the mouse and an optional key and sets the hover
 * and pressed flags. It calls Fire, which sets the clicked flag, plays the release sound and
 * invokes the handler. Draw picks one of four looks from the same flags, using separate textures
 * or UV rects on one atlas. What Draw shows reflects the flags from the last Update call.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A screen button: hit-tested against the mouse each Update, it fires buttonEventHandler on a
	/// left release over it that followed a press over it, or on the release of its key.
	/// </summary>
	public class PhantomButton
	{
		public delegate void ButtonEventHandler(ButtonEvent e);

		public ButtonEventHandler buttonEventHandler;

		private PhantomRect m_DetectRect;
		private PhantomRect m_DrawRect;
		// Normal, mouse-over, pressed and disabled looks; from four textures or from one atlas.
		private PhantomTexture[] m_Textures;
		private PhantomTexture m_Atlas;
		private PhantomRect[] m_UVRects;

		private PhantomSample m_PressSound;
		private PhantomSample m_ReleaseSound;
		private PhantomSample m_OverSound;
		private KeyCode m_eKeybind = KeyCode.None;

		private bool m_bEnabled = true;
		private bool m_bVisible = true;
		private bool m_bHover;
		private bool m_bPressed;
		private bool m_bWasClicked;

		public PhantomButton(PhantomRect detectRect, PhantomRect drawRect, PhantomTexture normal, PhantomTexture over, PhantomTexture pressed, PhantomTexture disabled)
		{
			m_DetectRect = detectRect;
			m_DrawRect = drawRect;
			m_Textures = new PhantomTexture[] { normal, over, pressed, disabled };
		}

		/// <summary>
		/// Chains to the six-argument form with normalUV passed again as the disabled look.
		/// </summary>
		public PhantomButton(PhantomRect detectRect, PhantomRect drawRect, PhantomTexture atlas, PhantomRect normalUV, PhantomRect overUV)
			: this(detectRect, drawRect, atlas, normalUV, overUV, normalUV)
		{
		}

		public PhantomButton(PhantomRect detectRect, PhantomRect drawRect, PhantomTexture atlas, PhantomRect normalUV, PhantomRect overUV, PhantomRect disabledUV)
		{
			m_DetectRect = detectRect;
			m_DrawRect = drawRect;
			m_Atlas = atlas;
			// Slot 2 is the pressed look, so atlas buttons show overUV while pressed.
			m_UVRects = new PhantomRect[] { normalUV, overUV, overUV, disabledUV };
		}

		public void SetEventSounds(PhantomSample press, PhantomSample release, PhantomSample over)
		{
			m_PressSound = press;
			m_ReleaseSound = release;
			m_OverSound = over;
		}

		public void SetKeybind(KeyCode key)
		{
			m_eKeybind = key;
		}

		public void SetEnabled(bool bEnabled)
		{
			m_bEnabled = bEnabled;
			// Clearing pressed means a release after re-enabling can't fire from a press made
			// earlier.
			if (!bEnabled)
				m_bPressed = false;
		}

		public bool GetEnabled()
		{
			return m_bEnabled;
		}

		public void SetVisible(bool bVisible)
		{
			m_bVisible = bVisible;
		}

		/// <summary>
		/// True after the Update in which the button fired.
		/// </summary>
		public bool WasClicked()
		{
			return m_bWasClicked;
		}

		public void SetMidPosition(PhantomPoint mid)
		{
			// Keeps both sizes and centres each rect on mid: w 0.2 at mid.x 0.5 gives x 0.4.
			m_DetectRect = new PhantomRect(mid.x - m_DetectRect.w / 2.0f, mid.y - m_DetectRect.h / 2.0f, m_DetectRect.w, m_DetectRect.h);
			m_DrawRect = new PhantomRect(mid.x - m_DrawRect.w / 2.0f, mid.y - m_DrawRect.h / 2.0f, m_DrawRect.w, m_DrawRect.h);
		}

		public void Update()
		{
			m_bWasClicked = false;
			if (!m_bEnabled || !m_bVisible)
			{
				m_bHover = false;
				m_bPressed = false;
				return;
			}

			bool bHover = m_DetectRect.Contains(PhantomUtil.GetCurrentMouseCoord());
			// The over sound plays only on the Update when the mouse enters, not while it stays
			// over.
			if (bHover && !m_bHover && m_OverSound != null)
				m_OverSound.Play();
			m_bHover = bHover;

			if (m_bHover && Input.GetMouseButtonDown(0))
			{
				m_bPressed = true;
				if (m_PressSound != null)
					m_PressSound.Play();
			}
			// A release off the button clears pressed without firing. Dragging back over before
			// releasing still fires.
			if (Input.GetMouseButtonUp(0))
			{
				if (m_bPressed && m_bHover)
					Fire();
				m_bPressed = false;
			}
			// The key path ignores hover and press, and can fire in the same Update as a mouse
			// release.
			if (m_eKeybind != KeyCode.None && Input.GetKeyUp(m_eKeybind))
				Fire();
		}

		private void Fire()
		{
			m_bWasClicked = true;
			if (m_ReleaseSound != null)
				m_ReleaseSound.Play();
			if (buttonEventHandler != null)
				buttonEventHandler(new ButtonEvent());
		}

		/// <summary>
		/// Draws the look of the current state: disabled, pressed, mouse-over or normal.
		/// </summary>
		public void Draw()
		{
			if (!m_bVisible)
				return;
			// Priority runs disabled, pressed, hover, normal; a pressed button the mouse has left
			// still draws as pressed.
			int iState = !m_bEnabled ? 3 : (m_bPressed ? 2 : (m_bHover ? 1 : 0));
			if (m_Atlas != null)
				m_Atlas.Draw(m_DrawRect, m_UVRects[iState]);
			else if (m_Textures[iState] != null)
				m_Textures[iState].Draw(m_DrawRect, null);
		}
	}
}
