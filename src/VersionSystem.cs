/*
 * Checks for a newer version by posting game name, version, platform and promotion platform id to
 * the update URL, then acts on the JSON reply. CheckVersion picks one of two callbacks. The
 * offline one only logs or offers an update. The online one shows and hides a busy indicator,
 * offers a forced update for status 2, and otherwise does per-platform follow-up. Both store the
 * reply's url for the OK handlers to open. OnPlatformLogin stores the platform id and sends a
 * login, connecting first when needed.
 */
using UnityEngine;
using DevelopEngine;

public class VersionSystem : Singleton<VersionSystem>
{
	/// <summary>
	/// Read by UpdateCallBackNet. An offline CheckVersion made before an online reply arrives sets
	/// it false, and that reply then does nothing past storing the url.
	/// </summary>
	bool m_isNet;
	string m_updateUrl;

	/// <summary>
	/// 检查更新
	/// </summary>
	public void CheckVersion(bool isNet)
	{
		m_isNet = isNet;

		//发送版本信息到服务器
		string gameName = MonoSingleton<GameConfig>.Instance.gameName;
		string version = MonoSingleton<GameConfig>.Instance.version;
		int platform = MonoSingleton<GameConfig>.Instance.platform;
		int gameType = MonoSingleton<GameConfig>.Instance.promotionPlatform;

		//本机
		if (!isNet)
		{
			// Promotion platform id 2 skips the check on both paths, so no callback runs and no
			// busy UI appears.
			if (MonoSingleton<GameConfig>.Instance.promotionPlatform == 2)
			{
				Debug.Log("91平台DS不自己检测更新");
				return;
			}

			Record record = Record.CreateRecord(MonoSingleton<GameConfig>.Instance.url_UpdateVersion, UpdateCallBackIsNotNet);
			record.AddField("gameName", gameName);
			record.AddField("version", version);
			record.AddField("platform", platform);
			record.AddField("gameType", gameType);
			record.Submit();
		}
		//联网
		else
		{
			if (MonoSingleton<GameConfig>.Instance.promotionPlatform == 2)
			{
				return;
			}

			Record record = Record.CreateRecord(MonoSingleton<GameConfig>.Instance.url_UpdateVersion, UpdateCallBackNet);
			record.AddField("gameName", gameName);
			record.AddField("version", version);
			record.AddField("platform", platform);
			record.AddField("gameType", gameType);
			record.Submit();

			// The busy UI is shown after Submit, and UpdateCallBackNet hides it whether or not the
			// request succeeded.
			UIBusy ui = MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy");
			ui.ShowNoNotice();
		}
	}
	

	public void UpdateCallBackIsNotNet(bool isSuccess, string text)
	{
		if (!isSuccess)
		{
			Debug.Log("update fail!" + text);
			return;
		}

		//分析该返回什么
		JsonObject json = new JsonObject(text);
		m_updateUrl = json.GetString("url");
		int? status = json.GetInt("status");
		
		// A reply without a status does nothing here. Status 0 logs the info text, and any other
		// status prompts only when the platform is not 0.
		if (status != null)
		{
			//最新
			if (status == 0)
			{
				Debug.Log(json.GetString("info"));
			}
			//非最新
			else 
			{
				if (MonoSingleton<GameConfig>.Instance.platform != 0)
				{
					UIMessageBox mb = MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
					mb.ShowMessageBox("提示", "亲，游戏有新版本偶，您是否要更新？", "是", OnUpdateOk, "否", null);
				}
			}
		}
	}



	public void UpdateCallBackNet(bool isSuccess, string text)
	{
		// Hidden first, so every outcome, failure included, clears the busy UI.
		MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

		if (!isSuccess)
		{
			UINotice notice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice");
			notice.ShowNotice("检查更新失败，请检查您的网络");
			return;
		}

		//分析该返回什么
		JsonObject json = new JsonObject(text);
		// Stored before the status is checked, so the OK handlers can open it. When it is null
		// they do nothing.
		m_updateUrl = json.GetString("url");

		//本机已检查
		if (m_isNet)
		{
			int? status = json.GetInt("status");

			if (status != null)
			{
				//强制更新
				if (status == 2)
				{
					UIMessageBox mb = MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
					mb.ShowMessageBox("提示", "您必须更新版本才能进入多人游戏,是否更新？", "是", OnNetUpdateOk, "否", null);
				}
				//不强制更新（最新,非最新）
				else
				{
					EGameProPlatForm name = (EGameProPlatForm)MonoSingleton<GameConfig>.Instance.promotionPlatform;
					switch (name)
					{
						// Only two promotion platforms act here: one unloads the main menu UI and
						// another starts its external login. The rest do nothing.
						case EGameProPlatForm.takeMe:
							MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MainMenu");
							break;
						case EGameProPlatForm.qihu360:
							break;
						case EGameProPlatForm.XiaoMi:
							ExternalFunction.login_MI();
							break;
						case EGameProPlatForm.qihu360_ds:
							break;
						case EGameProPlatForm.shengkongMobile:
							break;
						default:
							break;
					}
				}
			}
			else
			{
				Debug.LogError("更新错误");
			}
		}
	}

	/// <summary>
	/// 接受平台信息，发送登录信息
	/// </summary>
	/// <param name="platformId"></param>
	public void OnPlatformLogin(string platformId)
	{
		MonoSingleton<MainGame>.Instance.PlatformId = platformId;
		// A platform id of "none" sends nothing.
		if (MonoSingleton<MainGame>.Instance.PlatformId != "none")
		{
			// When already connected the login is resent at once. Otherwise it is sent from
			// OnConnectRet after the connection succeeds.
			if (!MsgLoop.IsConnect)
			{
				MonoSingleton<MsgLoop>.Instance.ConnectServer(MonoSingleton<GameConfig>.Instance.recordAddress, MonoSingleton<GameConfig>.Instance.recordPort, OnConnectRet);
			}
			else
			{
				MonoSingleton<LoginMsgLoop>.Instance.RePlatformLogin(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, MonoSingleton<MainGame>.Instance.PlatformId);
			}
		}
	}

	void OnConnectRet(bool ret)
	{
		if (!ret)
		{
			// On a failed connect the busy UI is hidden, a retry notice is shown, and no login is
			// sent.
			MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
			UINotice ui = MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice");
			ui.ShowNotice("与服务器断开连接，请重试");
			return;
		}

		//登陆核实
		MonoSingleton<LoginMsgLoop>.Instance.RePlatformLogin(MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform, MonoSingleton<MainGame>.Instance.PlatformId);
	}

	/// <summary>
	/// “确认”升级之后
	/// </summary>
	public void OnUpdateOk()
	{
		if (m_updateUrl != null)
		{
			ExternalFunction.openExternalWeb(m_updateUrl);
		}
	}

	public void OnNetUpdateOk()
	{
		if (m_updateUrl != null)
		{
			ExternalFunction.openExternalWeb(m_updateUrl);
		}
	}
}
