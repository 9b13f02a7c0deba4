/*
 * Places a shadow at road height under the player's x position each frame and shrinks it as the
 * player rises. It hides the shadow when the player is more than 1 below the road and enlarges and
 * lowers it while the player is in the Down state.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {
	
	private Vector3 origScale;

	private float downCount;
	private float downFixGoal = 0.8f;
	private float downPosY = 0.3f;

	private void Awake(){
		origScale = transform.localScale;
	}

	private void Update() {
		Transform playerTr = Player.Instance.transform;
		float playerPosY = playerTr.localPosition.y;
		float shadowPosY = RoadManager.Instance.GetY(Player.Instance.transform.position.x);
	
		float downFixScale = 0;
		if(Player.Instance.CurrentState == Player.State.Down){
			if (downCount < 1)
			{
				// Rises by 2 per second, so the effect builds over about 0.5 s; the check comes
				// before the add, so the value can end slightly above 1.
				downCount += Time.deltaTime * 2;
			}
			downFixScale = downFixGoal * downCount;
			shadowPosY += downPosY * downCount;
		} else {
			downCount = 0;
		}
		transform.localPosition = new Vector3(playerTr.localPosition.x, shadowPosY, 8.5f);

		// A player more than 1 below the road has no shadow.
		if(playerPosY < shadowPosY - 1)
		{
			transform.localScale = origScale*0;
		}
		else if(playerPosY + 1 < 1)
		{
			transform.localScale = (origScale + new Vector3(origScale.x * downFixScale, origScale.y * downFixScale, 0));
		}
		else
		{
			// The previous branch takes y below 0, so the divisor here is at least 1: at y = 1 the
			// base scale halves, and at y = 3 it is a quarter.
			transform.localScale = (origScale/(playerPosY+1) + new Vector3(origScale.x * downFixScale, origScale.y * downFixScale, 0));
		}		
	}
}
