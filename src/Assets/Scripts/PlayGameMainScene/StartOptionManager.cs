using UnityEngine;

public class StartOptionManager : SingletonMonoBehaviour<StartOptionManager>
{
	public void Show ()
	{
	}

	public void ExecuteCloseAnimation ()
	{
	}

	public void OnClickStartDashButton ()
	{
	}

	public void OnClickReviveButton ()
	{
	}

	public void OnClickScoreUpButton ()
	{
	}
}
