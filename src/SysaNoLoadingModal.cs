using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only one overlay exists at a time; calling DisplayModal while it is shown does nothing, so the
/// first message stays.
/// </summary>
public class SysaNoLoadingModal : RENNOTIA.Foundation.CALTANEX.Modal.SysaNoModal<SysaNoLoadingModal>
{
	#region UI Elements
	[Header("UI Elements")]

	[SerializeField]
	private Text loadingText;

	#endregion

	#region Static Methods

	// static instance of this modal
	private static SysaNoLoadingModal instance = null;

	/// <summary>
	/// Displays the modal
	/// </summary>
	public static void DisplayModal(string loadingMessage = null)
	{
		// verify that we don't have an instance yet
		if(instance == null)
		{
			// load the prefab
			GameObject modalPrefab = (GameObject)Resources.Load("prefabs/SysaNoLoadingModal");

			// instantiate the instance
			instance = Instantiate(modalPrefab).GetComponent<SysaNoLoadingModal>();

			// set the loading text
			instance.loadingText.text = loadingMessage;
		}
	}

	/// <summary>
	/// Dismisses the spinner modal.
	/// </summary>
	public static void DismissModal()
	{
		// Unity's == also treats a destroyed modal as null, so dismissing twice or with no overlay
		// does nothing.
		if(instance != null)
		{
			instance.Close();
		}
	}

	#endregion

	#region MonoBehaviours

	/// <summary>
	/// when the modal starts, show the spinner
	/// </summary>
	void Start()
	{
		ShowSpinner();
	}

	#endregion
}
