/*
 * Moves one road segment across the play area and reports which map piece and height lie under a
 * given x. Init places the segment at RoadManager's terminal offset by posOfx, sets its y to
 * posOfy, and registers it in OnMapRoads. While isActive, Update slides it left each frame and
 * enables its collider once it nears the player. When its end leaves the camera's left edge, or it
 * drops below y -10, OnInvisible unregisters it and either passes it to the onInvisible callback
 * or destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlopeRoad : MonoBehaviour {

	/// <summary>
	/// One-based selector into Roads: type n shows Roads[n-1] and hides the rest, and a value
	/// outside 1..Roads.Length hides all of them.
	/// </summary>
	public int CurrentRoadType = 1;
	public bool current = false;
	public float Width;
	public float HeightFix;
	public delegate void OnInVisible(SlopeRoad sr);
	/// <summary>
	/// When set, this callback takes over disposal and Destroy is skipped; isActive is left
	/// unchanged.
	/// </summary>
	public OnInVisible onInvisible;
	public bool isActive = false;
	public int nowPartId = 0;
	public int MapId = 0;
	public float posOfx = 0f;
	public float posOfy = 0f;
	public float Size = 0f;

	public GameObject[] Roads;
	public Collider2D col2d;
	public Rigidbody2D rb2d;


	void Awake(){
		for (int i = 0; i < Roads.Length; i++) {
			if (CurrentRoadType == i + 1) {
				Roads [i].SetActive (true);
			} else {
				Roads [i].SetActive (false);
			}
		}
		col2d = this.GetComponent<Collider2D>();
		// The collider stays off until Update finds the segment within 2 units ahead of the
		// player.
		col2d.enabled = false;
	}

	// Use this for initialization
	void Start () {

	}

	public void Init(){
		if (RoadManager.Instance.CurrentRoadId != CurrentRoadType) {
			SetRoadType (RoadManager.Instance.CurrentRoadId);
		}

		Vector3 terminal = RoadManager.Instance.getTerminal ();
		terminal = new Vector3 (terminal.x + posOfx, posOfy, terminal.z);
		this.transform.localPosition = terminal;
		RoadManager.Instance.OnMapRoads.Add (this);

		StartCoroutine (_Init ());
	}

	IEnumerator _Init(){
		yield return null;
	}

	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}
		if (isActive) {
			// Step is the product of both speeds and the smoothed delta, for example 2 * 1.5 *
			// 0.02 = 0.06 units left.
			this.transform.localPosition += Vector3.left * RoadManager.Instance.Speed * Player.Instance.Speed *  (Time.smoothDeltaTime);
			float x = this.transform.position.x + Width;
			if (x < PlaySceneCameraControll.Instance.screenRect.x) {
				OnInvisible ();
			} else if (x < PlaySceneCameraControll.Instance.screenRect.x - 1f || this.transform.localPosition.y < -10f) {
				OnInvisible ();
			}else if (this.transform.position.x < Player.Instance.transform.position.x + 2f) {
				col2d.enabled = true;
			}
		}
	}
	void FixedUpdate(){

	}

	void OnInvisible(){
		col2d.enabled = false;
		RoadManager.Instance.OnMapRoads.Remove (this);
		if (onInvisible != null) {
			onInvisible (this);
		} else {
			isActive = false;
			Destroy(this.gameObject);
		}
	}


	public void setup(LOADDATAINFO data){
	}

	public int getID(){
		// Matches only when the player's x falls in (start, start + Width].
		if (this.transform.position.x + Width >= Player.Instance.transform.position.x) {
			if (this.transform.position.x < Player.Instance.transform.position.x) {
				return MapId;
			}
		} 
		return -1;
	}

	public float getY(float x){
		// Uses the same (start, start + Width] range for x, otherwise falls back to
		// RoadManager.DEFAULT_Y.
		if (this.transform.position.x + Width >= x) {
			if (this.transform.position.x < x) {
				return posOfy;
			}
		} 
		return RoadManager.DEFAULT_Y;
	}

	public Vector3 getEndPos(){
		Vector3 v = new Vector3(this.transform.localPosition.x + Width, this.transform.localPosition.y, this.transform.localPosition.z);
		return v;
	}
	public float getGlobalEndX(){
		return this.transform.position.x + Width;
	}
	public Vector3 getStartPos(){
		return new Vector3();
	}
	public void SetRoadType(int type){
		
		// An equal type returns early, so the initial visibility set in Awake is kept.
		if (type != CurrentRoadType) {
			CurrentRoadType = type;
			for (int i = 0; i < Roads.Length; i++) {
				if (type == i + 1) {
					Roads [i].SetActive (true);
				} else {
					Roads [i].SetActive (false);
				}
			}
		}
	}
}
