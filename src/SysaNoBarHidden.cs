using UnityEngine;
using RENNOTIA.Foundation.CALTANEX;
using RENNOTIA.Foundation.CALTANEX.DebugUtils;

public class SysaNoBarHidden : MonoBehaviour
{
    public GameObject p4fTopBar; 

    public void ShowSysaNoBar()
    {
        gameObject.SetActive(false);
        p4fTopBar.SetActive(true);
        // Mirrors HideSysaNoBar: showing the bar again turns cheats off.
        DebugManager.SetCheatEnabled(false);
    }
}
