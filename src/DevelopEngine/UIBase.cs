/*
 * Base for UI panels: visibility maps to the GameObject's active flag, and guide events are
 * forwarded to the shared guide state and the guide panel.
 */
using UnityEngine;

namespace DevelopEngine
{
    public class UIBase:MonoBehaviour
    {
        public virtual void SetVisible(bool isVisible)
        {
                        gameObject.SetActive(isVisible);
        }

        public virtual bool IsVisible()
        {
            // activeSelf reflects only this object's own flag, so a panel under an inactive parent
            // still reports visible.
            return gameObject.activeSelf;
        }

        public virtual void ReciveGuideElement(GuidElement element, bool isvisible)
        {
            if (element.Template.istalking == 1)
            {
                UIManager.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element, isvisible);
            }
        }

        /// <summary>
        /// 带有引导ElementData的ui界面发送数据到服务器
        /// </summary>
        /// <param name="type"></param>
        public void OnEvent(ENewGuidEventType type)
        {
            if (!GameInfo.Guid.IsFinish)
            {
                GameInfo.Guid.OnGuidEvent(type);
            }
      
            
        }
    }
}
