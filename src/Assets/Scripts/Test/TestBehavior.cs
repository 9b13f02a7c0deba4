using UnityEngine;

public class TestBehavior : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


    public void OnButton1Tap()
    {
        Player.Instance.Dash(Player.DashType.Dash5);
    }

    public void OnButton2Tap()
    {
        Player.Instance.Jump(Player.JumpType.Jump4);
	}
}
