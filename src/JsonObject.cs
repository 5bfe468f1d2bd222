/*
 * Parses a flat JSON-like object into string pairs by splitting on quotes, and reads values back
 * as strings or as parsed numbers and booleans.
 */
using System.Collections.Generic;
/// <summary>
/// 简易json解析类
/// </summary>
public class JsonObject
{
    /// <summary>
    /// 简易json解析
    /// </summary>
    /// <param name="context">带解析的字符串如 {"name":"nick","age":"18"}</param>
    public JsonObject(string context)
    {
        //取得字符串里所有的""中间的值，针对简易{"name":"nick","age":"18"}结构解析
        string[] param = context.Split('"');
        List<string> l = new List<string>();

        foreach (string s in param)
        {
            // Splitting {"name":"nick","age":18} on quotes gives the pieces {, name, :, nick, a
            // comma, age and :18}; the lone punctuation pieces are skipped here.
            if (s == "{" || s == "}" || s == "," || s == ":")
                continue;
            string temp = s;
            // An unquoted value keeps its colon and the delimiter after it, so :18} loses one
            // character at each end and becomes 18.
            if (s.StartsWith(":"))
            {
                temp = temp.Remove(0, 1);
                temp = temp.Remove(temp.Length - 1, 1);
            }

            l.Add(temp);
        }

        //串值
        for (int i = 0; i < l.Count - 1; i += 2)
        {
            // Tokens pair up as key then value; an odd last token is dropped, and a repeated key
            // makes Add throw.
            m_json.Add(l[i], l[i + 1]);
        }
    }
    private Dictionary<string, string> m_json = new Dictionary<string, string>();

    public string GetString(string key)
    {
        string value;
        if (m_json.TryGetValue(key, out value))
        {
            return value;
        }
        return null;
    }
    public int? GetInt(string key)
    {
        string value = GetString(key);
        if (value != null)
        {
            // A missing key gives null, but a present non-numeric value makes int.Parse throw.
            return int.Parse(value);
        }
        return null;
    }
    public float? GetFloat(string key)
    {
        string value = GetString(key);
        if (value != null)
        {
            // Invariant culture, so 1.5 parses the same under any system locale.
            return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        return null;
    }
    public bool? GetBool(string key)
    {
        string value = GetString(key);
        if (value != null)
        {
            return bool.Parse(value);
        }
        return null;
    }
}
