/*
 * A StateMachineBehaviour base whose subclasses run callbacks at most once per id for each entry
 * into the state, plus inspector-set name/value pairs looked up by name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// コールバックの重複実行を防ぐ機能を持つStateMachineBehaviour
/// </summary>
public class CustomStateMachineBehaviour : StateMachineBehaviour
{
	// mecanimのパラメータ(手抜きインスペクター仕様)
	[SerializeField]
	//mecanim params.
	List<MecanimParamData> listOfMecanimParamData;

	[Serializable]
	public class MecanimParamData
	{
		public string Name;
		public string Value;
	}
	

	List<string> callbackInvocationLock = null;

	public Animator CurrentAnimator;
	
	/// <summary>
	/// 一致するデータを探して返却する
	/// </summary>
	public MecanimParamData GetMecanimParamData (string name)
	{
		// Returns the first entry whose name matches exactly, or null if none does.
		return listOfMecanimParamData.Find (
			delegate (MecanimParamData x) 
			{
				return x.Name.Equals (name);
			}
		);
	}


	/// <summary>
	/// 開始処理
	/// </summary>
	public override void OnStateEnter (Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
		// Reset lock.
		callbackInvocationLock = new List<string> ();
		
		CurrentAnimator = animator;
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	public override void OnStateExit (Animator animator , AnimatorStateInfo stateInfo , int layerIndex)
	{
	}
	
	/// <summary>
	/// 引数で受け取ったidが被らないようにコールバックを実行する
	/// </summary>
	protected void SafeCallbackInvoke (string id , Action<string> cb , bool force = false)
	{
		// A forced call runs without recording its id, so it never blocks a later unforced one;
		// two unforced calls with "hit" run once until OnStateEnter clears the list.
		if (!callbackInvocationLock.Contains (id) || force) {
			
			if (!force) {
				callbackInvocationLock.Add (id);
			}
			
			cb.Invoke (id);
		}
	}
}
