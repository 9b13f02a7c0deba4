/*
 * Scrolls a map object with the road and retires it once it leaves the screen. Init sets its local
 * position and enables its collider. When ground is set, Init also adds the road height at its x,
 * unless RoadManager gives DEFAULT_Y. Update moves it left while Active, and does nothing while
 * paused or unused. Invisible disables it, then hands it to onInvisible or destroys it if no
 * handler is set.
 */
using UnityEngine;

/// <summary>
/// マップに置かれるオブジェクト(アイテム、コイン、敵、距離看板)を道と一緒に流し、画面外に出たらプールに返す
/// </summary>
public class MoveObject : MonoBehaviour
{
	public delegate void OnInVisible (MoveObject mo);
	public OnInVisible onInvisible;

	public float posOfx = 0f;
	public float posOfy = 0f;
	public bool ground;			// 道の高さに置く
	public bool Active;			// 道と一緒に流れる
	public float Width = 1f;
	public MapObjectInterface MapObject;
	public Collider2D col2d;

	private bool inUse;

	public void Init ()
	{
		float y = posOfy;
		if (ground) {
			float h = RoadManager.Instance.GetY (transform.parent.TransformPoint (new Vector3 (posOfx, 0f, 0f)).x);
			if (h != RoadManager.DEFAULT_Y) {
				y += h;
			}
		}
		transform.localPosition = new Vector3 (posOfx, y, 0f);
		transform.localRotation = Quaternion.identity;
		col2d.enabled = true;
		inUse = true;
		if (MapObject != null) {
			MapObject.OnInit ();
		}
	}

	void Update ()
	{
		if (Time.timeScale == 0 || !inUse) {
			return;
		}
		if (Active) {
			this.transform.localPosition += Vector3.left * RoadManager.Instance.Speed * Player.Instance.Speed * Time.smoothDeltaTime;
		}
		Rect screen = PlaySceneCameraControll.Instance.screenRect;
		// Off-screen means its x plus Width lies left of screen.x, or it sits more than 2 units
		// below screen.y.
		if (transform.position.x + Width < screen.x || transform.position.y < screen.y - 2f) {
			Invisible ();
		}
	}

	public void Invisible ()
	{
		inUse = false;
		Active = false;
		col2d.enabled = false;
		if (MapObject != null) {
			MapObject.OnInvisible ();
		}
		if (onInvisible != null) {
			onInvisible (this);
		} else {
			Destroy (this.gameObject);
		}
	}
}
