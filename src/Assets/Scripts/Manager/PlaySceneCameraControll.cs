/*
 * Measures the world-space area the play camera sees and, on wake, shifts this object horizontally
 * according to that area's width-to-height ratio, then measures again so screenRect matches the
 * new position.
 */
using UnityEngine;

public class PlaySceneCameraControll :  SingletonMonoBehaviour<PlaySceneCameraControll>
{
	public UnityEngine.Camera PlaySceneCamera;
	public Rect screenRect;

	void Awake(){
		SetRect();
		setCameraPosition();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void setCameraPosition(){
		float scrRate = PlaySceneCameraControll.Instance.screenRect.width / PlaySceneCameraControll.Instance.screenRect.height;
		float minPos = -4.5f;
		float maxPos = 1.2f;
		// A ratio of 1 gives -4.5, and a 16:9 view (about 1.78) gives about -4.5 + 0.78 × 5.7 ≈
		// -0.07.
		float posX = minPos + (scrRate -1) * (maxPos - minPos);  
		transform.position = new Vector3(posX, 0f, -10f);
		// Measured again because the move changes what the camera sees when it moves with this
		// object.
		SetRect();
	}

	public void SetRect()
	{
		// The viewport corners (0,0) and (1,1) are projected 10 units in front of the camera, so
		// the rect describes the world at that depth.
		Vector3 wLeftBottom = PlaySceneCamera.ViewportToWorldPoint(Vector3.zero + Vector3.forward*10);
		Vector3 wRightTop =   PlaySceneCamera.ViewportToWorldPoint(new Vector3(1,1,0)+ Vector3.forward*10);
		screenRect.x=wLeftBottom.x;
		screenRect.y=wLeftBottom.y;
		screenRect.width =  (wRightTop - wLeftBottom).x;
		screenRect.height = (wRightTop - wLeftBottom).y;
	}
}
