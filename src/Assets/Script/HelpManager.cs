/*
 * Shows or hides the help panel and sets OmotenashiManager's visibility to the opposite of the
 * panel's.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : SingletonMonoBehaviour<HelpManager>
{
    public GameObject Panel;
    public ScrollRect ScrollRect;

    public void SetPanelVisable(bool flg)
    {
        if (flg)
        {            
            // 1.0 is the top of a vertical ScrollRect, so every opening starts at the top.
            ScrollRect.verticalNormalizedPosition = 1.0f;
        }

        Panel.SetActive(flg);
        OmotenashiManager.SetOmoteVisable(!flg);
    }
}
