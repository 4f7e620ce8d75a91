using UnityEngine;

/// <summary>
/// The menu on the GameManager object. PreviousPanel is the panel that was open before an ad.
/// </summary>
public class MainMenuManager : MonoBehaviour {

    public GameObject PreviousPanel;

    public void OpenPreviousPanel()
    {
        PreviousPanel.SetActive(true);
    }
}
