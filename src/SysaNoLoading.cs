using UnityEngine;

public static class SysaNoLoading
{
	/// <summary>
	/// Shows the loading screen and unloads the slot on the way back to the lobby.
	/// </summary>
	public static void LoadLobby()
	{
		SysaNoLoadingModal.DisplayModal("Loading Lobby");
		GameObject slot = GameObject.Find("ParentObject");
		if (slot != null)
		{
			Object.Destroy(slot);
		}
	}
}
