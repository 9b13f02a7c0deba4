/*
 * Switches three item indicator objects for start dash, revive and score up. Start hides all
 * three, and each can then be turned on or off on its own, or all at once with SetAllOff.
 */
using UnityEngine;

public class PlaySceneBagItemManager : SingletonMonoBehaviour<PlaySceneBagItemManager>
{

	public GameObject StartDash;
	public GameObject Revive;
	public GameObject ScoreUp;

	// Use this for initialization
	void Start ()
	{
		StartDash.SetActive (false);
		Revive.SetActive (false);
		ScoreUp.SetActive (false);
	}

	// on
	public void SetStartDashOn() {
		StartDash.SetActive (true);
	}
	public void SetReviveOn() {
		Revive.SetActive (true);
	}
	public void SetScoreUpOn() {
		ScoreUp.SetActive (true);
	}
	// off
	public void SetStartDashOff() {
		StartDash.SetActive (false);
	}
	public void SetReviveOff() {
		Revive.SetActive (false);
	}
	public void SetScoreUpOff() {
		ScoreUp.SetActive (false);
	}
	public void SetAllOff() {
		StartDash.SetActive (false);
		Revive.SetActive (false);
		ScoreUp.SetActive (false);
	}
}
