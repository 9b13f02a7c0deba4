/*
 * On each left click, spawns the effect prefab at the clicked point, placed 5 units in front of
 * the main camera, and makes it a child of this object. It then sets the renderer's sorting layer
 * and order and the particle start color from the inspector fields, and destroys the effect after
 * 2.3 seconds.
 */
using UnityEngine;

namespace Garvevik
{
	/// <summary>
	/// エフェクト表示するクラスなので
	/// EffectControllerという名前にしたかったが, CriwareのExtension.cs内にclass名が同じものがあるのでCursorに変更
	/// </summary>
	public class CursorManager : MonoBehaviour {

		// クリックした場所に出すエフェクト
		public GameObject PrefabEffect;

		// エフェクトのレイヤー名
		public string SotringLayerName;

		// エフェクトのオーダー
		public int SotringOrder;

		// パーティクルのカラー
		public Color ParticleColor;

		// カメラからどれだけ離すか
		private float posZ = 5.0f;

		// エフェクト持続時間
		private float effectDurtion = 2.3f;

		void Update(){

			if(Input.GetMouseButtonDown(0)){
				// マウスのスクリーン座標からワールド座標を出して格納
				Vector3 screenPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,posZ));

				GameObject myeff = Instantiate(PrefabEffect,screenPoint,Quaternion.identity) as GameObject;
				// Parenting keeps every live effect under this object, so disabling or destroying
				// it also removes effects that have not yet expired.
				myeff.transform.parent = transform;
				myeff.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName=SotringLayerName;
				myeff.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = SotringOrder;
				myeff.GetComponent<ParticleSystem>().startColor = ParticleColor;
				Destroy(myeff,effectDurtion);
			}

		}
	}
}
