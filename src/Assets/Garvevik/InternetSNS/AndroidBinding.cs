/*
 * Checks from Unity whether an Android app with a given package name is installed.
 * CheckInstalledPackage asks the activity's PackageManager for all installed applications and
 * walks the list. For each index it reads the entry's packageName field through GetPackageName.
 * Both methods push a JNI local frame and pop it in finally, so local references made inside are
 * released whether or not the calls throw.
 */
using UnityEngine;
using System;

namespace Garvevik
{
	public static class AndroidBinding
	{
		private static string GetPackageName(AndroidJavaObject joApplicationInfoList, int index)
		{
			string packageName = string.Empty;

			// おまじない
			AndroidJNI.AttachCurrentThread();
			// おまじない
			AndroidJNI.PushLocalFrame(0);
			try
			{
				using (var ai = joApplicationInfoList.Call<AndroidJavaObject>("get", index))
				{
					packageName = ai.Get<string>("packageName");
				}
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				// A failed read gives an empty name, which the caller skips rather than treating
				// as a match or a stop.
				return string.Empty;
			}
			finally
			{
				// おまじない
				AndroidJNI.PopLocalFrame(IntPtr.Zero);
			}

			return packageName;
		}

		public static bool CheckInstalledPackage(AndroidJavaObject currentActivity, string packageName)
		{
			var installed = false;
			
			// おまじない
			AndroidJNI.AttachCurrentThread();
			// おまじない
			AndroidJNI.PushLocalFrame(0);
			try
			{
				using (AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
				using (AndroidJavaObject joApplicationInfoList = pm.Call<AndroidJavaObject>("getInstalledApplications", 0))
				{
					int count = joApplicationInfoList.Call<int>("size");
					for (int i = 0; i < count; i++)
					{
						var package = GetPackageName(joApplicationInfoList, i);
						// Returns true at the first exact, case-sensitive match; any exception
						// while listing leaves the result false.
						if (!string.IsNullOrEmpty (package) && packageName.Equals(package))
						{
							installed = true;
							break;
						}
					}
				}
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
			finally
			{
				// おまじない
				AndroidJNI.PopLocalFrame(IntPtr.Zero);
			}
			
			return installed;
		}
	}
}
