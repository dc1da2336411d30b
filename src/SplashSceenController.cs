using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// 0 - Spalsh Sceen
/// 1 - HomeMenu Sceen
/// 2 - InGame Sceen
/// </summary>
public class SplashSceenController : MonoBehaviour
{
    // Hold the Home Scene Index.
    static int HomeSceneIndex = 1;

    // Delay To Load Main Menu...
    [Range(0, 10)]
    public float DelayToLoad;

    // Start the Now Generation.
    void Start()
    {
        // Shared Objects Initalisation Level Data..
        Singleton<LevelDataHelper>.Instance.Initalise();

        // Shared Objects Initalisation
        Singleton<AudioPlayerController>.Instance.Initalise();


        // Game MUsic PLaying...
        Singleton<AudioPlayerController>.Instance.PlayClip(Audio.AudioClips.AudioClipRef.GameMusic,.1f,true);

        // Animations are Active Now..
        TweeenHelper.IsActive = true;

        // Make sure FB login Is Active ...
        Singleton<FacebookHelper>.Instance.Initalise();

        // Make sure Add Mob Banner Is Active or Not...
        Singleton<AddHelper>.Instance.InitaliseBannerAdds();

        // Make sure Add Mob Intestital Is Active ...
        Singleton<AddHelper>.Instance.InitaliseInterstitialAdds();
        // Make sure Unity Video Intestital Is Active ...
        Singleton<AddHelper>.Instance.InitaliseVideoAdds();
        // Make Sure Banner Add is hidden as the start of the Game...
        Singleton<AddHelper>.Instance.HideBannerAdds();

        // Make the Async load to the next scene.
        StartCoroutine(LoadNextScene());

    }

    // Async load to the next scene.
    IEnumerator LoadNextScene()
    {
        // Loads the scene at build index 1 after DelayToLoad seconds, clamped to 0–10 in the
        // Inspector; at 0 it waits one frame.
        yield return new WaitForSeconds(DelayToLoad);
        SceneManager.LoadScene(HomeSceneIndex);
    }
}
