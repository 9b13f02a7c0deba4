/*
 * Toggles a panel between its open and close animations through the MyPagePanelStateContoller on
 * its own Animator. Awake puts the panel at a fixed local position and sets the starting state.
 */
using UnityEngine;

public class InfoPanelManager : MonoBehaviour
{
    MyPagePanelStateContoller mpsc;
    private bool isShow;

    Vector3 pos2 = new Vector3(-155.36f,0.0f,0.0f);

    void Awake()
    {
        isShow = true;
        transform.localPosition = pos2;
        mpsc = GetComponent<Animator>().GetBehaviour<MyPagePanelStateContoller>();
    }

    public void PanelShow()
    {
        // isShow starts true, so the first call sets it false and plays open, the second plays
        // close, and the calls keep alternating from there.
        isShow = !isShow;

        if(!isShow)
        {
            mpsc.Execute(MyPagePanelStateContoller.AnimationName.open);
        }
        else
        {
            mpsc.Execute(MyPagePanelStateContoller.AnimationName.close);
        }
    }

    public void OnAnimationEnd(){}
}
