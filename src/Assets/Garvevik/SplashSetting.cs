using UnityEngine;

/// <summary>
/// Splash用ScriptableObject
/// GarvevikSystem/Resources/SplashSetting から参照される必要がある
/// </summary>
public class SplashSetting : ScriptableObject
{
	/// <summary>
	/// Must be a scene name in the build. If it is empty, SplashManager logs an error instead.
	/// </summary>
	public string TitleSceneName;
}
