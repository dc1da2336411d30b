/*
 * Shows and hides the intro by forwarding both calls to its tween helper.
 */
using UnityEngine;

public class IntroController : MonoBehaviour
{  
    public TweeenHelper IntroTweenHelper;


    public void Show()
    {
        IntroTweenHelper.Show();       
    }
    public void Hide()
    {
        IntroTweenHelper.Hide();
    }
}
