/*
 * Static helpers for NGUI widgets and cooldown timing. They cover label size from scale, sprite
 * and collider sizing around labels, reparenting with layout taken from UIManager templates, and
 * panel and scrollbar resets. The time helpers format seconds and work from DateTime.Now ticks,
 * 10,000,000 per second.
 */
using System;
using UnityEngine;
using DevelopEngine;

// for UI tools


/// <summary>
/// 基础工具库，包含
///     label和sprite的物理缩放相关函数
///     三种时间格式和转换函数
///     常用UI调节CD相关辅助函数
/// </summary>
public static class ToolsBasic
{
    /// <summary>
    /// 1小时所有的秒数
    /// </summary>
    public const int HOUR_SECONDS = 3600;
    /// <summary>
    /// 1分钟对应的秒数
    /// </summary>
    public const int MIN_SECONDS = 60;



    /// <summary>
    /// 获取一个UILabel的物理高度
    /// </summary>
    /// <param name="label">目标UILabel</param>
    /// <returns></returns>
    public static float GetLabelHeight(UILabel label)
    {
        // Height is the transform's y scale times relativeSize.y.
        float Height = label.gameObject.transform.localScale.y * label.relativeSize.y;

        return Height;
    }


    /// <summary>
    /// 获取一个label的物理宽度，根据label的relativeSize的启停来计算
    /// </summary>
    /// <param name="label">目标label</param>
    /// <returns>label 长度</returns>
    public static float GetLabelWidth(UILabel label)
    {
        float width = 0;
        // When relativeSize.y is not 1 the label's lineWidth is used; otherwise width is estimated
        // as x scale times character count.
        if (label.relativeSize.y != 1)
            width = label.lineWidth;
        else
            width = label.gameObject.transform.localScale.x * label.text.Length;
        return width;
    }


    /// <summary>
    /// 格式化秒数为 "时：分：秒"格式
    /// </summary>
    /// <param name="uintSeconds">秒数</param>
    /// <returns>"时：分：秒"</returns>
    public static string FormatTime(uint uintSeconds)
    {
        int seconds = (int)uintSeconds;
        string sTime;
        {
            int nHour = seconds / HOUR_SECONDS;
            int nMiniutes = seconds % HOUR_SECONDS / MIN_SECONDS;
            int nSeconds = seconds % MIN_SECONDS;
            // No zero padding is added: 3725 seconds gives "1:2:5".
            sTime = nHour + ":" + nMiniutes + ":" + nSeconds;
        }
        return sTime;
    }


    /// <summary>
    /// 转换秒为形如 "h小时m分钟s秒"的格式
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    public static string FormatTime(int seconds)
    {
        string sTime = string.Empty;
        {
            int nHour = seconds / HOUR_SECONDS;
            int nMiniutes = seconds % HOUR_SECONDS / MIN_SECONDS;
            int nSeconds = seconds % MIN_SECONDS;
            // Zero parts are left out: 3725 gives 1小时2分钟5秒, and 3600 gives 1小时.
            if (nHour != 0)
                sTime += nHour + "小时";
            if (nMiniutes != 0)
                sTime += nMiniutes + "分钟";
            if (nSeconds != 0)
                sTime += nSeconds + "秒";
        }
        return sTime;
    }


    /// <summary>
    /// 转换剩余秒数为 形如"h小时m分钟s秒" 的格式
    /// </summary>
    /// <param name="timeTick">开始CD的时间</param>
    /// <param name="cdTime">CD的时间</param>
    /// <returns>"h小时m分钟s秒"</returns>
    public static string FormatTime(long timeTick, long cdTime)
    {
        // The uint remaining-seconds value binds to the uint overload, so this returns the "h:m:s"
        // text.
        string sTime = FormatTime(GetCDSecondRemain(timeTick, cdTime));
        return sTime;
    }


    /// <summary>
    /// 计算剩余的秒数
    /// </summary>
    /// <param name="timeTick">开始计时的时间戳</param>
    /// <param name="cdTime">倒计时的时间</param>
    /// <returns>剩余秒数</returns>
    public static uint GetCDSecondRemain(long timeTick, long cdTime)
    {
        // A start time in the future is clamped to now, which counts as zero seconds elapsed.
        if (DateTime.Now.Ticks - timeTick < 0)
        {
            timeTick = System.DateTime.Now.Ticks;
        }
        double totalSecondsRemains = (System.DateTime.Now - new DateTime(timeTick)).TotalSeconds;

        // Once elapsed seconds pass cdTime the result is 0. Otherwise both values are truncated:
        // cdTime 60 with 12.7 s elapsed gives 60 - 12 = 48.
        if (totalSecondsRemains > cdTime)
            return 0;
        else
            return (uint)cdTime - (uint)totalSecondsRemains;
    }


    /// <summary>
    /// 计算是否在CD时间内部
    /// </summary>
    /// <param name="timeTick">开始计时的时间戳</param>
    /// <param name="cdTime">倒计时的时间</param>
    /// <returns></returns>
    public static bool IsInCD(long timeTick, long cdTime)
    {
        bool isInCD = false;
        // Dividing ticks by 10,000,000 gives whole seconds. With cdTime 5, 4.9 s elapsed counts as
        // 4, so it is still in CD.
        if ((System.DateTime.Now.Ticks - timeTick) / 10000000 >= cdTime)
            isInCD = false;
        else
            isInCD = true;
        return isInCD;
    }

    /// <summary>
    /// 设置sprite的名字并对sprite做物理缩放
    /// </summary>
    /// <param name="sp">被设置的sprite</param>
    /// <param name="spName">sprite的名字</param>
    public static void SetSPandFit(UISprite sp, string spName)
    {
        sp.spriteName = spName;
        // MakePixelPerfect resizes the sprite to the new image's pixel size after the name change.
        sp.MakePixelPerfect();
    }

    /// <summary>
    /// Stretches the sprite vertically to cover the label height, the gap and the label's distance
    /// from the origin. For example, label height 40, downSpace 10 and y -20 give 70, with the
    /// collider centred at y 35 and z -1.
    /// </summary>
    public static void SetPicToLabel( BoxCollider bx,UISprite sp, UILabel label,float downSpace)
    {
        float height = GetLabelHeight(label);
        float Height2;
        if (label.transform.localPosition.y > 0)
        {
            Height2 = label.transform.localPosition.y;
        }
        else
        {
            Height2 = label.transform.localPosition.y * -1;
        }
            
        sp.gameObject.transform.localScale = new Vector3(sp.gameObject.transform.localScale.x, height + (downSpace) + Height2, sp.gameObject.transform.localScale.z);
        if (bx != null)
        {
            bx.size = sp.gameObject.transform.localScale;
            bx.center = new Vector3(0, (height + (downSpace) + Height2) / 2, -1);
        }
    }

    /// <summary>
    /// 设置ui并调整位置，缩放到父舞台真实坐标,通过加载模板信息
    /// </summary>
    /// <param name="subObject">ui</param>
    /// <param name="parObject">父舞台</param>
    public static void SetParentAndFit(this GameObject subObject, GameObject parObject, string uiName)
    {
        subObject.transform.parent = parObject.transform;
        // With templates loaded, uiName must be a key of templateDic, and its stored position and
        // scale are applied. With none loaded, only UI_Busy gets a default; other names keep the
        // transform they had after reparenting.
        if (MonoSingleton<UIManager>.Instance.templateDic.Count != 0)
        {
            UITransTemplate temp = MonoSingleton<UIManager>.Instance.templateDic[uiName];
            subObject.transform.localPosition = new Vector3(temp.localPosX, temp.localPosY, temp.localPosZ);
            subObject.transform.localScale = new Vector3(temp.localScalX, temp.localScalY, temp.localScalZ);
        }
        else if (uiName == "UI_Busy")
        {
            subObject.transform.localPosition = new Vector3(0, 0, -30);
            subObject.transform.localScale = new Vector3(1, 1, 1);
        }
        
    }


    /// <summary>
    /// 设置UI并调整到父层坐标，并放到正常大小，一般用于Lab、Label等辅助ui
    /// </summary>
    /// <param name="subObject">目标UI</param>
    /// <param name="parObject">父舞台</param>
    public static void SetParentAndFit(GameObject subObject, GameObject parObject)
    {
        subObject.transform.parent = parObject.transform;
        subObject.transform.localPosition = new Vector3(0, 0, 0);
        subObject.transform.localScale = new Vector3(1, 1, 1);
    }



    /// <summary>
    /// 得到一个模板id
    /// </summary>
    /// <param name="paramA"></param>
    /// <param name="paramB"></param>
    /// <returns></returns>
    public static int GetTemplateId(int paramA, int paramB)
    {
        int iResult = 0;
        iResult = paramA << 16;
        // paramA fills the bits from 16 up and paramB is added below them: (2, 5) gives 131072 + 5
        // = 131077.
        return iResult + paramB;
    }

    /// <summary>
    /// 调节箭头的长度和box的长度，将箭头调整到lab前面
    /// </summary>
    /// <param name="bx">目标boxCollider</param>
    /// <param name="lab">目标lab</param>
    /// <param name="spBG">目标sprite</param>
    /// <param name="addSpace">调节量</param>
    public static void AdjustItem(BoxCollider bx, UILabel lab, UISprite spBG, float addSpace)
    {
        float height = GetLabelHeight(lab);
        float bgheigth = spBG.transform.localScale.y;
        float needheigth = height+addSpace;
        // The background only grows: the needed height is never set below its current scale.
        if (needheigth < bgheigth)
            needheigth = bgheigth;
        spBG.transform.localScale = new Vector3(spBG.transform.localScale.x, needheigth, spBG.transform.localScale.z);
        // A collider centre at minus half the height means the item extends downward from its
        // origin.
        bx.center = new Vector3(0, -needheigth / 2, -2);
        bx.size = new Vector3(spBG.transform.localScale.x, needheigth, 1);
    }


    /// <summary>
    /// 调节panel的位置和裁剪区域
    /// </summary>
    /// <param name="panel">目标panel</param>
    /// <param name="initPanelPos">panel初始位置</param>
    /// <param name="initPanelClipping">panel初始裁剪区域</param>
    public static void AdjustPanel(UIPanel panel, Vector3 initPanelPos, Vector4 initPanelClipping)
    {
        panel.transform.localPosition = initPanelPos;
        panel.clipRange = initPanelClipping;
        SpringPanel springPanel = panel.gameObject.GetComponent<SpringPanel>();
        // Disabling SpringPanel stops it from moving the panel away from the reset position; the
        // grid and table are then told to lay out again.
        if (springPanel != null)
            springPanel.enabled = false;
        if (panel.gameObject.GetComponent<UIGrid>() != null)
        {
            panel.gameObject.GetComponent<UIGrid>().repositionNow = true;
        }
        if (panel.gameObject.GetComponent<UITable>() != null)
        {
            panel.gameObject.GetComponent<UITable>().repositionNow = true;
        }
    }


    /// <summary>
    /// 调节scrollBar的值
    /// </summary>
    /// <param name="scrollBar">目标scrollBar</param>
    /// <param name="maxCount">滚动条最大滚动值（0-maxCount）</param>
    /// <param name="nowCount">当前值</param>
    public static void SetScrollBar(UIScrollBar scrollBar, int maxCount, int nowCount)
    {
        // Maps nowCount 1 to 0 and nowCount maxCount - 1 to 1, then clamps: maxCount 12 and
        // nowCount 6 give 5 / 10 = 0.5.
        float jumpValue = 1f / (maxCount - 2) * (nowCount - 1);
        if (jumpValue > 1)
            jumpValue = 1;
        if (jumpValue < 0)
            jumpValue = 0;
        scrollBar.scrollValue =  jumpValue;
    }

}
