using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The coroutines a game queues to run one after another before its init hooks (asset
	/// loading, see SlotGame.AddInitAssetBundlesMethods). A coroutine ends its step with
	/// EndInitCoroutine once what it loads is in place.
	/// </summary>
	public class InitCoroutineList : List<IEnumerator>
	{
		/// <summary>
		/// How many queued steps have ended.
		/// </summary>
		public int iEndedCount;

		public void EndInitCoroutine()
		{
			iEndedCount++;
		}
	}
}
