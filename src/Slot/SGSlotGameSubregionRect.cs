using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The part of the screen a slot draws in, set in the inspector for each screen orientation.
	/// </summary>
	[Serializable]
	public struct SGSlotGameSubregionRect
	{
		public Rect landscape;
		public Rect portrait;

		/// <summary>
		/// The rect for the screen's current orientation.
		/// </summary>
		public Rect Current
		{
			get { return Screen.width >= Screen.height ? landscape : portrait; }
		}
	}
}
