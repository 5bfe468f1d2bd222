/*
 * Keeps a name-keyed registry of UI panels parented under this singleton. Prefabs load from the
 * Prefab/UI/ Resources path on first request, visibility is toggled, and unloading either destroys
 * a panel or only hides it. InitUi must run once first: it builds the keep-alive name set and
 * registers panels already placed as children. GetUI, ShowUI and InitUIPanel all send new panels
 * through the same steps: load, button setup, parent-and-fit, hide and register. Each show, hide
 * and unload then asks isInTop whether UI_Hall is the front visible panel and sets its pet model
 * to match.
 */
using DevelopEngine;
using System.Collections.Generic;
using UnityEngine;

namespace DevelopEngine
{
    // UI管理在这里做管理，
    // 如果UI中做切换事件，需要在UIManager中加以管理
    public class UIManager : MonoSingleton<UIManager>
    {    
        /// <summary>
        /// UI界面的容器
        /// </summary>
        private Dictionary<string, UIBase> m_uis = new Dictionary<string, UIBase>();
        /// <summary>
        /// Filled by InitUITransTemplate from the table rows, keyed by each row's UIName.
        /// </summary>
        public Dictionary<string, UITransTemplate> templateDic = new Dictionary<string, UITransTemplate>();//UI表现模板字典
        /// <summary>
        /// UI路径
        /// </summary>
        private string UIPath = "Prefab/UI/";
        //假设有多个部件在同一页面
        private string[] uiNames_part1 =//切换场景必销毁的ui名
        {
            "UI_ChallengFriend",
            "UI_Chat",
            "UI_Hall",
            "UI_Mail",
            "UI_MessageBox",
            "UI_NetMain",
            "UI_ScanFriend",
            "UI_ChatInGame",
            "UI_Task"
        };
        private string[] uiNames_part2 =//切换场景必销毁的ui名
        {
            "UI_Background",
            "UI_CreateRole",
            "UI_MainMenu",
            "UI_SelectRegion",
            "UI_userInfo"
        };
        private string[] uiNames_part3 =//切换场景必销毁的ui名
        {
            "UI_Help",
            "UI_Setting",
            "UI_Suggest",
            "UI_InputMessage",
        };
        private string[] uiNames_part4 =//切换场景必销毁的ui名
        {
            "UI_ComeRecord",
            "UI_PetInfo",
            "UI_PetMain",
        };
        private string[] uiNames_part5 =//切换场景必销毁的ui名
        {
            "UI_Shop",
            "UI_PreparePlay",

        };
        /// <summary>
        /// 不能unload的ui，切换场景必销毁的ui
        /// </summary>
        private Dictionary<string, string> uiNames_Dic = new Dictionary<string, string>();
        /// <summary>
        /// 切换场景时不能销毁的ui
        /// </summary>
        public List<string> uifirstLoading = new List<string>();
        /// <summary>
        /// 游戏界面销毁的ui
        /// </summary>
        public List<string> uiIngame = new List<string>();
        /// <summary>
        /// 大厅界面销毁的ui
        /// </summary>
        public List<string> uiOutGame = new List<string>();

        // !-- 不能放在构造方法里写，因为需要其他脚本依赖
        public void InitUi()
        {
            
            // Dictionary.Add throws on a repeated key, so InitUi can run only once per instance,
            // and a name listed in two of these arrays would also throw. The names added here form
            // the set that UnLoadUI hides instead of destroying.
            for(int i = 0; i < uiNames_part5.Length; i++)
            {
                uiNames_Dic.Add(uiNames_part5[i], "5");
                uifirstLoading.Add(uiNames_part5[i]);
                uiOutGame.Add(uiNames_part5[i]);

            }
            for (int i = 0; i < uiNames_part4.Length; i++)
            {
                uiNames_Dic.Add(uiNames_part4[i], "4");
                uifirstLoading.Add(uiNames_part4[i]);
                uiOutGame.Add(uiNames_part4[i]);
       
            }
            for (int i = 0; i < uiNames_part1.Length; i++)
            {
                uiNames_Dic.Add(uiNames_part1[i], "1");
                uifirstLoading.Add(uiNames_part1[i]);
                uiOutGame.Add(uiNames_part1[i]);

            }
            // Registers panels already placed as direct children of this object under their
            // GameObject name. Children without a UIBase are skipped, and a name already in m_uis
            // makes Add throw.
            int num = this.transform.childCount;
            for (int i = 0; i < num; i++)
            {
                UIBase ui = this.transform.GetChild(i).GetComponent<UIBase>();
                if (ui != null)
                {
                    m_uis.Add(ui.name, ui);
                }
            }
            // Sound and button setup runs over this whole object, so it covers the child panels
            // registered just above.
            SoundManager.Instance.SetAllButtonSoundCom(gameObject);
            SoundManager.Instance.SetButtonSound(gameObject);
            ButtonController.Instance.InitButton(gameObject);
        }
        public void InitUITransTemplate()
        {
            // Each row is keyed by UIName; a repeated UIName throws, so this too can run only
            // once.
            foreach (UITransTemplate data in GameTables.uitransTable.Datas)
            {
                templateDic.Add(data.UIName, data);
            }
        }
        /// <summary>
        /// 判断ui是否加载到ui管理类中
        /// </summary>
        public bool IsUiExist(string uiName)
        {
            //管理者只负责管理显示的对象 不会长期保留没有使用的对象
            if (m_uis.ContainsKey(uiName))
            {
                // Panels that UnLoadUI only hid stay registered, so this stays true for them while
                // they are hidden.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断ui是否可见
        /// </summary>
        public bool IsUIVisible(string uiName)
        {
            // 管理者只负责管理显示的对象 不会长期保留没有使用的对象
            if (m_uis.ContainsKey(uiName) && m_uis[uiName].IsVisible())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 初始化ui界面的按钮
        /// </summary>
        private void InitButton(GameObject gameObject)
        {
            SoundManager.Instance.SetButtonSound(gameObject);
            ButtonController.Instance.InitButton(gameObject);
        }
        /// <summary>
        /// 提前加载UI
        /// </summary>
        public void InitUIPanel(string uiName)
        {
            // Preloads a panel hidden so a later ShowUI or GetUI finds it registered; a name
            // already present is left untouched.
            if (!m_uis.ContainsKey(uiName))
            {
                string uiPath = UIPath + uiName;
                Object prefab = Resources.Load(uiPath);
                GameObject o_ = (GameObject)Instantiate(prefab);
                // The local reference is dropped before UnloadUnusedAssets so this method no
                // longer holds the prefab asset; the instantiated copy stays alive.
                prefab = null;
                Resources.UnloadUnusedAssets();
                UIBase ui = o_.GetComponent<UIBase>();
                InitButton(ui.gameObject);
                ui.gameObject.SetParentAndFit(this.gameObject, uiName);//调整父物体和比例
                ui.SetVisible(false);
                m_uis.Add(uiName, ui);
            }
        }
        /// <summary>
        /// 拿取UI界面
        /// </summary>
        public T GetUI<T>(string uiName) where T : UIBase
        {
            // A registered panel gets its buttons set up again on every call. The as-cast returns
            // null if the stored panel is not a T.
            if (m_uis.ContainsKey(uiName))
            {
                InitButton(m_uis[uiName].gameObject);
                return m_uis[uiName] as T;
            }
            string uiPath = UIPath + uiName;
            Object prefab = Resources.Load(uiPath);
            GameObject o_ = (GameObject)Instantiate(prefab);
            prefab = null;
            Resources.UnloadUnusedAssets();
            // GetComponent<T> yields null when the prefab root lacks a T, and the next line then
            // throws.
            T ui = o_.GetComponent<T>();
            InitButton(ui.gameObject);
            ui.gameObject.SetParentAndFit(this.gameObject, uiName);//调整父物体和比例
            // New panels start hidden, so GetUI alone never shows anything.
            ui.SetVisible(false);
            m_uis.Add(uiName, ui);
            return ui;
        }

        /// <summary>
        /// 加载UI界面
        /// </summary>
        /// <param name="uiName">界面名字</param>
        private void LoadUIs(string uiName)
        {
            bool res = m_uis.ContainsKey("UI_Busy");
            m_uis["UI_Busy"].SetVisible(true);
            m_uis["UI_Busy"].SetVisible(false);
        }
        /// <summary>
        /// 加载UI界面
        /// </summary>
        /// <param name="uiName">界面名字</param>
        private void LoadUI<T>(string uiName)where T:UIBase
        {
            string uiPath = UIPath + uiName;
            GameObject o_ = (GameObject)Instantiate(Resources.Load(uiPath));
            T ui = o_.GetComponent<T>();
            InitButton(ui.gameObject);
            ui.gameObject.SetParentAndFit(this.gameObject, uiName);//调整父物体和比例
            ui.SetVisible(false);
            m_uis.Add(uiName, ui);
        }
        /// <summary>
        /// 显示UI界面
        /// </summary>
        /// <param name="uiName">界面名字</param>
        public void ShowUI<T>(string uiName) where T : UIBase
        {
            if (m_uis.ContainsKey(uiName))
            {
                m_uis[uiName].SetVisible(true);
            }
            else
            {
                // GetUI registers the panel, so the recursive call takes the first branch and
                // shows it. The Hall check below then runs once per call.
                GetUI<T>(uiName);
                ShowUI<T>(uiName);
            }
            // ContainsKey must come first because isInTop indexes m_uis by this name and throws
            // KeyNotFoundException if it is absent. If a visible panel other than UI_Notice or
            // UI_Busy sits in front of UI_Hall, the hall's pet model is hidden.
            if (m_uis.ContainsKey("UI_Hall") && !this.isInTop("UI_Hall"))
            {
                GetUI<UIHall>("UI_Hall").SetPetModelVisible(false);
            }
        }
        /// <summary>
        /// 隐藏UI界面
        /// </summary>
        /// <param name="uiName">界面名字</param>
        public void HideUI(string uiName)
        {
            if (m_uis.ContainsKey(uiName))
            {
                m_uis[uiName].SetVisible(false);
            }
            // Reverses ShowUI's step: once nothing visible sits in front of UI_Hall, its pet model
            // is shown again.
            if (m_uis.ContainsKey("UI_Hall") &&
                this.isInTop("UI_Hall")
                )
            {
                GetUI<UIHall>("UI_Hall").SetPetModelVisible(true);
            }
        }

        /// <summary>
        /// 卸载UI
        /// </summary>
        /// <param name="uiName">UI名字</param>
        public void UnLoadUI(string uiName)
        {
            // down 以下UI不销毁
            if (uiNames_Dic.ContainsKey(uiName))
            {
                // Names collected by InitUi are only hidden and stay registered, so reopening them
                // needs no reload. Before InitUi runs that set is empty, and every registered
                // panel is destroyed.
                if (m_uis.ContainsKey(uiName) && m_uis[uiName] != null) m_uis[uiName].SetVisible(false);
            }
            else
            {
                if (m_uis.ContainsKey(uiName))
                {
                    m_uis[uiName].SetVisible(false);
                    // Destroy, asset unload and Remove happen together so m_uis never keeps a
                    // destroyed panel; a later GetUI reloads it from Resources.
                    UnityEngine.Object.Destroy(m_uis[uiName].gameObject);//destory方法是unity定义的删除物体方法
                    Resources.UnloadUnusedAssets();
                    m_uis.Remove(uiName);
                    System.GC.Collect(); //强制回收
                }
            }
            if (uiName == "UI_Shop" || uiName == "UI_PreparePlay")
            {
                // Unloading UI_Shop or UI_PreparePlay passes the player's quick-item list to
                // MsgLoop.UpQuickItem, whether or not that panel was registered.
                MonoSingleton<MsgLoop>.Instance.UpQuickItem(Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems);
            }
            if (m_uis.ContainsKey("UI_Hall") &&
                this.isInTop("UI_Hall")
                )
            {
                GetUI<UIHall>("UI_Hall").SetPetModelVisible(true);
            }
        }

        /// <summary>
        /// 卸载所有界面
        /// </summary>
        public void UnLoadAll()
        {
            // Keys are copied first because UnLoadUI removes entries from m_uis, and changing a
            // Dictionary while enumerating its Keys throws InvalidOperationException.
            List<string> uiTodelete = new List<string>();
            foreach (var key in m_uis.Keys)
            {
                uiTodelete.Add(key);
            }
            for (int i = 0; i < uiTodelete.Count; i++)
            {
                UnLoadUI(uiTodelete[i]);
            }
            // If UI_Shop or UI_PreparePlay was registered, UnLoadUI has already passed the quick
            // items once; this passes them again.
            MonoSingleton<MsgLoop>.Instance.UpQuickItem(Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems);
        }

        /// <summary>
        /// 卸载所有界面
        /// </summary>
        public void UnLoadAllButNetMain()
        {
            List<string> uiTodelete = new List<string>();
            foreach (var key in m_uis.Keys)
            {
                if (key!= "UI_NetMain")
                {
                    uiTodelete.Add(key);
                }
            }
            for (int i = 0; i < uiTodelete.Count; i++)
            {
                UnLoadUI(uiTodelete[i]);
            }
            MonoSingleton<MsgLoop>.Instance.UpQuickItem(Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.QuickItemManager.QuickItems);
            // GetUI reloads UI_NetMain if it is not registered. The panel is then refreshed with
            // the player's gold and diamonds and shown.
            GetUI<UINetMain>("UI_NetMain")
                .InitNetMain(Singleton<GameInfo>.Instance.PlayerRole.Gold, Singleton<GameInfo>.Instance.PlayerRole.Diamond);
            ShowUI<UINetMain>("UI_NetMain");
        }
        /// <summary>
        /// 判断UI是不是放到最前面
        /// </summary>
        /// <param name="uiPrefabName">Ui预制件名字，用id来判断不会变化（id即其在场景中的层级,Z）</param>
        public bool isInTop(string uiPrefabName)
        {
            // Example: UI_Hall at z 0 with a visible UI_Shop at z -10 gives false, since -10 < 0.
            // With UI_Shop hidden, or with only UI_Busy at -10, the result stays true. The named
            // panel never counts against itself, because its z is not less than its own.
            // uiPrefabName must be registered or the lookup inside the loop throws, though an
            // empty m_uis returns true without reaching it.
            bool result = true;
            //遍历字典查找大于当前ui的管理器数量，如果有管理器在Start情况下，说明当前ui不是置顶状态。
            foreach (var item in m_uis)
            {
                if (item.Value.transform.localPosition.z < m_uis[uiPrefabName].transform.localPosition.z 
                    && item.Value.IsVisible()
                    && item.Key != "UI_Notice"
                    && item.Key != "UI_Busy"
                      )
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
    }
}
