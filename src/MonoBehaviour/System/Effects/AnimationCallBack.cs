/*
 * Runs from an animation event at the end of a clip; when DestroyWithAnimationEnd is set, an
 * assigned onEnd handler replaces the default self-destruction.
 */
using UnityEngine;

/// <summary>
/// Animationオブジェクトにつけることで、AnimationのコールバックをInspectorから指定できるようにするスクリプト、
/// </summary>
public class AnimationCallBack : MonoBehaviour
{
	public delegate void OnEnd(GameObject go);
	public OnEnd onEnd;
	public bool DestroyWithAnimationEnd = true;	// Animationの終了時にDestroyするかどうか

	/// <summary>
	/// Animation経由で呼ぶ
	/// </summary>
	public void OnAnimationEnd()
	{
		if(DestroyWithAnimationEnd)
		{
			// OnAnimationEndでなにかやるとき用
			if(onEnd != null)
			{
				onEnd.Invoke(gameObject);
			}
			else
			{
				Destroy(this.gameObject);
			}
		}
	}
}
