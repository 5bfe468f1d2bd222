/*
 * Reads one value for a key out of a JSON string by splitting on double quotes instead of parsing
 * it, and returns an empty string if the key never shows up as its own quoted segment.
 */
using System;
using UnityEngine;

public class JsonForNet : MonoBehaviour
{
 
    public static string GetJsonContent(string jsonSrc,string key) 
    {
        
        string result = string.Empty;
        var txttemp = jsonSrc.Split(new char[] { '\"' });
        for (int i = 0; i < txttemp.Length; i++)
        {
            var item = txttemp[i];

            if (item==key && i + 1 < txttemp.Length)
            {
               var sep = txttemp[i + 1].Trim();
               // For {"a":5,"b":"x"} the segment after "a" is ":5,", which gives 5. The segment
               // after "b" is only ":", so the following segment "x" is used. Later matches
               // overwrite earlier ones.
               var value = sep.StartsWith(":") ? sep.Substring(1).Split(new char[] { ',', '}', ']' })[0].Trim() : string.Empty;
               if (value.Length > 0 && !value.StartsWith("{") && !value.StartsWith("["))
                  result = value;
               else if (i + 2 < txttemp.Length)
                  result = txttemp[i + 2];
            }
        }
  
        return result;
    }

}
