/*
 * Snaps a horizontal ScrollRect to one of its two ends. Each frame the target is the nearer end
 * unless a button has fixed it. While nothing is touched or clicked, the position eases toward the
 * target and snaps once it is within 0.01.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollController : SingletonMonoBehaviour<ScrollController> {
	public ScrollRect ScrollRect;
	private float targetPos;
	private bool scflg;
	public float AutoScrollSpeed = 10f;

	void Start () {
	}

	void Update () {

		// スクロール位置を計算する。
		if (!scflg) {
			if (ScrollRect.horizontalNormalizedPosition < 0.5f)
				targetPos = 0;
			else
				targetPos = 1;
		} 

		// 何もタッチされていなかったら、targetに向かって自動スクロールする。
		if (Input.touchCount == 0 && !Input.GetMouseButton(0)) {

			// Each frame closes a deltaTime*AutoScrollSpeed share of the gap: at 60 fps and speed
			// 10 that is about 17% of it.
			ScrollRect.horizontalNormalizedPosition += (targetPos - ScrollRect.horizontalNormalizedPosition) * Time.deltaTime * AutoScrollSpeed;

			float posdiff = ScrollRect.horizontalNormalizedPosition - targetPos;
			if (posdiff < 0.01f && posdiff > -0.01f) {
				scflg = false;
				ScrollRect.horizontalNormalizedPosition = targetPos;
			}
		}
	}

	public void OnRightButton()
	{
		if (ScrollRect.horizontalNormalizedPosition < 0.5f)
			targetPos = 1;
		// This keeps Update from choosing the nearer end until the snap completes.
		scflg = true;
	}

	public void OnLeftButton()
	{
		if(!(ScrollRect.horizontalNormalizedPosition < 0.5f))
		targetPos = 0;
		scflg = true;
	}





}
