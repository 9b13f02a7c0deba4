/*
 * Scrolls a RawImage's texture diagonally by moving its UV offset 0.1 units per second on both
 * axes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovingBackground : MonoBehaviour {
	
	private RawImage RawImage;
	private Vector2 uvAnimationRate = new Vector2( 0.1f, 0.1f );	

	private Vector2 uvOffset = Vector2.zero;

	
	// Use this for initialization
	void Start () {

		RawImage = this.GetComponent<RawImage>();

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LateUpdate() {
		
		uvOffset += (uvAnimationRate * Time.deltaTime);
		// Both axes share one rate, so both wrap together when x reaches 1. The rect is 10 UV
		// units wide and high.
		if (uvOffset.x >= 1.0f) {
			uvOffset += new Vector2(-1.0f, -1.0f);
		}
		
		var rc = new Rect( uvOffset.x, uvOffset.y, 10f, 10f );
		RawImage.uvRect = rc;
		
	}
	
}
