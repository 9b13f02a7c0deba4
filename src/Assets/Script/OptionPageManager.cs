/*
 * Shows or hides the option panel and lays out its buttons. SetLayout always uses the Android
 * layout. When SocialManager reports a login, that layout hides both social buttons and puts
 * btnHelp, btnGarvevik and btnDortedor in three slots; otherwise it places all five buttons across
 * five slots.
 */
using UnityEngine;
using Garvevik;

public class OptionPageManager : SingletonMonoBehaviour<OptionPageManager>
{
    public GameObject Panel;

    public GameObject Prefab_CopyrightCanvas;
    private GameObject copyrightCanvas;

    public GameObject btnGameCenter;
    public GameObject btnGooglePlay;
    public GameObject btnHelp;
    public GameObject btnGarvevik;
    public GameObject btnDortedor;

    /// <summary>
    /// Five-slot positions used when not logged in; pos2_googleplay has the same x as pos2 but a
    /// different height.
    /// </summary>
    private Vector3 pos1 = new Vector3(-330.0f,-65.4f,0.0f);
    private Vector3 pos2 = new Vector3(-110.0f,-65.4f,0.0f);
    private Vector3 pos2_googleplay = new Vector3(-110.0f,-71.1f,0.0f);
    private Vector3 pos3 = new Vector3(110.0f,-65.4f,0.0f);
    private Vector3 pos4 = new Vector3(330.0f,-65.4f,0.0f);
    
    /// <summary>
    /// Three-slot positions used when logged in.
    /// </summary>
    private Vector3 pos11 = new Vector3(-210.0f,-65.4f,0.0f);
    private Vector3 pos12 = new Vector3(0.0f,-65.4f,0.0f);
    private Vector3 pos13 = new Vector3(210.0f,-65.4f,0.0f);

    void Awake()
    {
    }

    public void SetPanelVisable(bool flg)
    {
        Panel.SetActive(flg);
        
        // Opening hides btnGameCenter and shows btnGooglePlay; SetLayout then hides both again if
        // the user is logged in.
        if (flg)
        {
            btnGameCenter.SetActive(false);
            btnGooglePlay.SetActive(true);
        }
        // Also runs on close, so the button layout always follows the current login state.
        SetLayout();
    }

    public void SetLayout()
    {
            SetLayoutAndroid();
    }

    private void SetLayoutIOS()
    {
        btnGameCenter.SetActive(false);
        btnGooglePlay.SetActive(false);
        btnHelp.transform.localPosition    = pos11;
        btnGarvevik.transform.localPosition   = pos12;
        btnDortedor.transform.localPosition = pos13;
    }

    private void SetLayoutAndroid()
    {
	    // The login state is read on each call, so reopening the panel after logging in switches
	    // to the three-slot layout.
	    if (SocialManager.Instance.isLogin) {
		    btnGameCenter.SetActive (false);
		    btnGooglePlay.SetActive (false);
		    btnHelp.transform.localPosition = pos11;
		    btnGarvevik.transform.localPosition = pos12;
		    btnDortedor.transform.localPosition = pos13;
	    } else {
        // The social buttons' visibility is not changed here, so it keeps whatever SetPanelVisable
        // set.
        btnHelp.transform.localPosition    = pos1;
        btnGameCenter.transform.localPosition   = pos2;
        btnGooglePlay.transform.localPosition   = pos2_googleplay;
        btnGarvevik.transform.localPosition   = pos3;
        btnDortedor.transform.localPosition = pos4;
		    }
    }

}
