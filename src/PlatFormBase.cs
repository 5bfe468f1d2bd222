/*
 * Three platform handlers open the main menu the same way: load the save, fill and show the main
 * menu UI, then restart the login background music. The Android handler also sets a login name for
 * one promotion platform, requests the region list, and forwards user switching and game start to
 * external login calls. The iOS handler does the setup only when the promotion platform id is 4,
 * and its other hooks do nothing.
 */
using UnityEngine;
using DevelopEngine;

public class PlatFormAndroid
{
	/// <summary>
	/// Null unless the promotion platform check matches, in which case the menu is given null as
	/// its name.
	/// </summary>
	string PlatFormName;

	public PlatFormAndroid()
	{
		
	}

	public void InitMainMenu()
	{
		MonoSingleton<MainGame>.Instance.LoadSave();

		EGameProPlatForm platForm = (EGameProPlatForm)MonoSingleton<GameConfig>.Instance.promotionPlatform;
		if (platForm == EGameProPlatForm.qihu360)
		{
			PlatFormName = "360账号";
			MonoSingleton<MainGame>.Instance.promotionLoginName = PlatFormName;
		}

		UIMainMenu ui = MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu");
		ui.initMainMenuInfo(PlatFormName, null);
		MonoSingleton<UIManager>.Instance.ShowUI<UIMainMenu>("UI_MainMenu");

		MonoSingleton<SoundManager>.Instance.StopAllMusic();
		MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.loginBack, true);

		MonoSingleton<LoginMsgLoop>.Instance.getRegionList(LoginMsgLoop.EGetRegionMsgType.platForm);
	}

	public void OnUserInfoSwitch()
	{
		ExternalFunction.switchUser_360();
	}

	public void OnStartGame()
	{
		ExternalFunction.login_360(false);
	}

}

public class PlatFormIos
{
	public PlatFormIos()
	{

	}

	public void InitMainMenu()
	{
		if (MonoSingleton<GameConfig>.Instance.promotionPlatform == 4)
		{
			MonoSingleton<MainGame>.Instance.LoadSave();

			UIMainMenu ui = MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu");
			ui.initMainMenuInfo("用户名", null);
			MonoSingleton<UIManager>.Instance.ShowUI<UIMainMenu>("UI_MainMenu");

			MonoSingleton<SoundManager>.Instance.StopAllMusic();
			MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.loginBack, true);
		}
	}

	public void OnUserInfoSwitch()
	{
		
	}

	public void OnStartGame()
	{
		
	}
}

public class PlatFormPC
{
	public PlatFormPC()
	{

	}

	/// <summary>
	/// This is a plain class, not a MonoBehaviour, so Unity does not call Start or Update on it.
	/// </summary>
	void Start()
	{

	}

	void Update()
	{

	}

	public void InitMainMenu()
	{
		MonoSingleton<MainGame>.Instance.LoadSave();

		UIMainMenu ui = MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu");
		ui.initMainMenuInfo("用户名", null);
		MonoSingleton<UIManager>.Instance.ShowUI<UIMainMenu>("UI_MainMenu");

		MonoSingleton<SoundManager>.Instance.StopAllMusic();
		MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.loginBack, true);
	}
}
