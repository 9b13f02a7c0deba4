/*
 * Scrolls a row of background tiles leftward at a rate tied to the player's speed. Once a tile
 * leaves the camera's left edge it moves to the back of the row, so the strip repeats. SetSprites
 * swaps the tiles' sprites for each layer.
 */
using UnityEngine;

public class BackGroundScroller : MonoBehaviour
{
	[Range (0.0f, 10.0f)]
	public float Speed = 10f;
	public BackGroundManager.Layer Layer;
	public float Size;
	public Transform[] BGs;
	public Transform Current;
	public Sprite[] Sprites;

	public int CurrentSpriteId = 1;

	void Start ()
	{
		Current = BGs [0];
	}

	void Update ()
	{

		if (Time.timeScale == 0) {
			return;
		}
        
		for (var i = 0; i < BGs.Length; i++) {
			BGs [i].localPosition += Vector3.left * Speed * Player.Instance.Speed * Time.smoothDeltaTime;
			var topposx = BGs [i].position.x + Size / 2;
			// The tile's right edge (its centre plus half of Size) is past the screen's left x.
			if (topposx < PlaySceneCameraControll.Instance.screenRect.x) {
				OnInvisible (i);
			}
		}
	}

	void OnInvisible (int i)
	{
		// Moves the tile ahead by the whole row's width: with 3 tiles of Size 20, a tile jumps 60
		// units right.
		BGs [i].localPosition += new Vector3 (Size * BGs.Length, 0, 0);
		var CurrentNum = i + 1;
		if (CurrentNum >= BGs.Length)
			CurrentNum = 0;
		Current = BGs [CurrentNum];
	}

	public void SetSprites (int Num)
	{
		if (Num != CurrentSpriteId) {
			CurrentSpriteId = Num;
			switch (Layer) {
			case  BackGroundManager.Layer.Layer1:
			case  BackGroundManager.Layer.Layer2:
				for (var i = 0; i < BGs.Length; i++) {
					BGs [i].GetComponent<SpriteRenderer> ().sprite = Sprites [Num - 1];
				}
				break;
			case  BackGroundManager.Layer.Layer3:
				if (Num > 2) {
					for (var i = 0; i < BGs.Length; i++) {
						BGs [i].gameObject.SetActive (false);
					}
				} else {
					for (var i = 0; i < BGs.Length; i++) {
						BGs [i].gameObject.SetActive (true);
						// Each set holds three sprites, so Num 2 gives tiles 0–2 sprites 3–5.
						var spriteNum = i + 3 * (Num - 1);
						BGs [i].GetComponent<SpriteRenderer> ().sprite = Sprites [spriteNum];
					}
				}
				break;

			}
		}
	}

}
