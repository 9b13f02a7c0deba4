using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player : SingletonMonoBehaviour<Player>
{
	public enum State { Run, JumpUp, JumpDown, Down }
	public enum DashType { Dash1, Dash2, Dash3, Dash4, Dash5 }
	public enum JumpType { Jump1, Jump2, Jump3, Jump4 }

	public State CurrentState;
	public ObscuredFloat Speed = 0f;
	public ObscuredDouble RunDist = 0;
	public ObscuredInt JumpCount = 0;
	public ObscuredInt MaxSpeedCount = 0;
	public ObscuredInt MaxJumpCount = 0;
	public ObscuredInt HitEnemyCount = 0;
	public ObscuredBool FallFlag = false;
	public bool InSuperDash;
	public bool InStartDash;
	public float ForceToObstacles = 12f;

	public bool InJump () { return false; }
	public void Jump () { }
	public void Jump (JumpType type) { }
	public void Dash (DashType type) { }
	public void StumpJump () { }
	public void SuperDash (float time, float distance) { }
	public void StartDash () { }
	public void ReviveJump () { }
	public void ReviveDash () { }
	public void ExecuteDownAnimation () { }
	public void OnAnimatorStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
}
