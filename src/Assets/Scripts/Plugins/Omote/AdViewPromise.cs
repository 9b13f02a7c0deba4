/*
 * Wraps an ad id returned by the native plugin so that one ad, or every ad at once, can be
 * removed.
 */
using UnityEngine;

public class AdViewPromise
{
	// プロミスID.
	private int mPromiseId;

	// constructor
	internal AdViewPromise(int promiseId)
	{
		this.mPromiseId = promiseId;
	}

	///広告を消す為に使用します。
	public void Remove()
	{
		AndroidOmotePlugin.Class.CallStatic("removeAd", this.mPromiseId);
	}
	
	/// すべての広告の広告を消す為に使用します。
	public static void RemoveAll()
	{
		AndroidOmotePlugin.Class.CallStatic("removeAdAll");
	}
}
