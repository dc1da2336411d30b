/*
 * Runs the home scene. Start shows the home screen and listens for its button clicks, and the Play
 * button loads the scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DualDots.PanelButton;

public class HomeSeenController : MonoBehaviour
{
    private static int LevelSelectionSceneIndex = 2;
    public HomeScreenController HomeScreenController;

    void Start()
    {
		Singleton<AddHelper>.Instance.HideBannerAdds();
        TweeenHelper.IsActive = true;
        HomeScreenController.Show();
        HomeScreenController.ButtonClickEvent += ButtonClickEventListener;
    }
    /// <summary>
    /// Removes the handler added in Start, so the screen's event no longer calls this destroyed
    /// object.
    /// </summary>
    void OnDestroy()
    {
        HomeScreenController.ButtonClickEvent -= ButtonClickEventListener;
    }

    protected void ButtonClickEventListener(object sender, ButtonClickEventArgs eventArgs)
    {
        switch (eventArgs.CurrentButton)
        {
            case PanelButton.iButton.Play:
                SceneManager.LoadScene(LevelSelectionSceneIndex);
                break;

            default:
                Debug.Log("Clicked On Other Button ");
                break;
        }
    }
}
