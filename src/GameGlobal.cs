/*
 * Static helpers shared across the game. They hold fixed colors for name labels and floating
 * numbers, and convert between Unity vectors and the MsgDefine message vectors. Parsers turn
 * comma- and semicolon-separated strings into floats, ints, vectors and point lists.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GameGlobal
{
    #region 颜色
    public static Color COLOR_ROLE_HEADNAME_RED = new Color(1, 0.078431375f, 0.078431375f);
    public static Color COLOR_ROLE_HEADNAME_BLUE = new Color(0.4f, 0.87058824f, 0.8666667f);
    public static Color COLOR_ROLE_HEADNAME_GREEN = Color.green;
    public static Color COLOR_DYNAMIC_POWER = new Color(0.654902f, 0.34117648f, 0.65882355f);
    public static Color COLOR_DYNAMIC_GOLD = new Color(1, 1, 0);
    public static Color COLOR_DYNAMIC_STONE = Color.green;
    #endregion

    #region 坐标转换函数
    /// <summary>
    /// MsgVector2类型转换为Vector3
    /// </summary>
    public static Vector3 MsgVector2ToVector3(MsgDefine.MsgVector2 v)
    {
        // The message's 2D x,y maps onto the ground plane as x,z with height 0.
        // Vector3ToMsgVector2 drops y, so (3,7,5) round-trips to (3,0,5).
        Vector3 rev = new Vector3(v.x, 0, v.y);
        return rev;
    }
    /// <summary>
    /// Vector3类型转换为MsgVector2
    /// </summary>
    public static MsgDefine.MsgVector2 Vector3ToMsgVector2(Vector3 v)
    {
        MsgDefine.MsgVector2 rev = new MsgDefine.MsgVector2(v.x, v.z);
        return rev;
    }
    /// <summary>
    /// Vector3类型转换为MsgVector3
    /// </summary>
    public static MsgDefine.MsgVector3 Vector3ToMsgVector3(Vector3 v)
    {
        MsgDefine.MsgVector3 rev = new MsgDefine.MsgVector3(v.x, v.y, v.z);
        return rev;
    }
    /// <summary>
    /// MsgVector3转化为Vecory3
    /// </summary>
    public static Vector3 MsgVector3ToVector3(MsgDefine.MsgVector3 v)
    {
        Vector3 rev = new Vector3(v.x, v.y, v.z);
        return rev;
    }
    /// <summary>
    /// 根据字符串，得到坐标点数组
    /// </summary>
    /// <param name="str">坐标点字符串，</param>
    public static List<Vector3> StringToShape(string str)
    {
        List<Vector3> pos = new List<Vector3>();
        // Expects "x,y,z;x,y,z"; for example, "1,0,2;3,0,4" gives (1,0,2) and (3,0,4). A fourth
        // number in a point is ignored.
        string[] sArray = str.Split(new char[] { ';' });
        try
        {
            foreach (string i in sArray)
            {
                string[] SarrayConvert = i.Split(new char[] { ',' });
                Vector3 vv = new Vector3(float.Parse(SarrayConvert[0], CultureInfo.InvariantCulture), float.Parse(SarrayConvert[1], CultureInfo.InvariantCulture), float.Parse(SarrayConvert[2], CultureInfo.InvariantCulture));
                pos.Add(vv);
            }
        }
        catch (System.Exception e)
        {
            // The loop is aborted by a malformed point, a point with fewer than three numbers, or
            // an empty segment such as one after a trailing ';'. The error is logged, and the
            // points parsed before it are still returned.
            Debug.LogError(string.Format("{0};info[instance:{1}methed:{2}stack:{3}", 
                e.Message,e.Source,e.TargetSite.Name,e.StackTrace));
        }
        return pos;
    }
    #endregion

    #region 数据类型转换
    /// <summary>
    /// 字符串转数组
    /// </summary>
    public static List<float> StringToFloats(string str)
    {
        List<float> floats = new List<float>();
        // The literal "none" yields an empty list. Any other text is split on commas, and a
        // non-numeric piece throws because nothing here catches it.
        if (str != "none")
        {
            string[] strArray = str.Split(new char[] { ',' });
            foreach (string i in strArray)
            {
                floats.Add(float.Parse(i, CultureInfo.InvariantCulture));
            }
        }
        return floats;
    }

    public static List<int> StringToInts(string str)
    {
        List<int> ints = new List<int>();
        if (str != "none")
        {
            string[] strArray = str.Split(new char[] { ',' });
            foreach (string i in strArray)
            {
                ints.Add(int.Parse(i));
            }
        }

        return ints;
    }
    /// <summary>
    /// 字符串转Vector3
    /// </summary>
    public static Vector3 StringToVector3(string str)
    {
        List<float> floats = StringToFloats(str);
        // Any count other than three, including "none" or "1,2", returns Vector3.zero. A zero
        // result therefore cannot be told apart from a parsed "0,0,0".
        if (floats.Count == 3)
        {
            return new Vector3(floats[0], floats[1], floats[2]);
        }
        return Vector3.zero;
    }
    #endregion
}
