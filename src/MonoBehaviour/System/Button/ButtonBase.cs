/*
 * Plays a tap effect through TapParticleManager on pointer down; subclasses override OnClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// ボタン処理のベース
/// </summary>
public class ButtonBase : MonoBehaviour ,IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		TapParticleManager.Instance.pushButton ();
	}

	public virtual void OnClick()
	{ }
}
