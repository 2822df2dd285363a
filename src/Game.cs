using UnityEngine;

public static class Game
{
	public static bool IS_RELEASED;

	private static _ILocalizedResource_Impl s_localizationManager;

	public static UIManager GetUIManager()
	{
		return UIManager.GetInstance();
	}

	/// <summary>
	/// The one localized resource, created on first use on an object kept across level loads, and
	/// created again if that object was destroyed.
	/// </summary>
	public static ILocalizedResource GetLocalizationManager()
	{
		if (!s_localizationManager)
		{
			GameObject holder = new GameObject("LocalizationManager");
			Object.DontDestroyOnLoad(holder);
			s_localizationManager = holder.AddComponent<_ILocalizedResource_Impl>();
		}
		return s_localizationManager;
	}
}
