using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The Unity side of a slot: finds the game component T on its GameObject and starts it, holds
	/// the dashboard the top bar installs, and follows the game's bonus start and end.
	/// </summary>
	public abstract class P4FSGSlotGameController<T> : MonoBehaviour, ISGSlotGameController where T : SlotGame
	{
		[SerializeField] private SGSlotGameSubregionRect m_aspectSubregionRect;
		private Rect m_subregionRect;

		public T Slot { get; private set; }

		public ISGSlotGameInterface SlotInterface { get; set; }

		/// <summary>
		/// The bar under the game.
		/// </summary>
		public P4FBottomBar p4fBottomBar = new P4FBottomBar();

		protected SGSlotGameSubregionRect AspectSubregionRect { get { return m_aspectSubregionRect; } }

		/// <summary>
		/// The part of the screen the game draws in; setting it updates the projection.
		/// </summary>
		public Rect SubregionRect
		{
			get { return m_subregionRect; }
			set
			{
				m_subregionRect = value;
				UpdateProjection();
			}
		}

		protected virtual void Awake()
		{
			Slot = GetComponent<T>();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, OnBonusStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, OnBonusEnded);
			m_subregionRect = AspectSubregionRect.Current;
			Slot.Init();
		}

		/// <summary>
		/// The stand-in renderer draws nothing, so no projection follows the subregion.
		/// </summary>
		protected virtual void UpdateProjection()
		{
		}

		public virtual void OnBonusStarted(SlotEvent se)
		{
		}

		public virtual void OnBonusEnded(SlotEvent se)
		{
		}

		protected virtual void OnDestroy()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, OnBonusStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, OnBonusEnded);
		}
	}
}
