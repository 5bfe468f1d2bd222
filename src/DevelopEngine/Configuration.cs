/*
 * Reads INI-style text into named sections of key/value strings. Both LoadConfig overloads wrap
 * their input in m_streamReader, call ReadFile and close the reader. ReadFile fills m_config, and
 * GetVal looks values up from it. m_config is never cleared, so loading several files merges their
 * sections.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 配置文件读取.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// One section's keys. The first value stored for a key wins.
        /// </summary>
        protected class ConfigSection
        {
            private Dictionary<string, string> m_section = new Dictionary<string, string>();

            public bool AddKeyVal(string key, string val)
            {
                if (m_section.ContainsKey(key))
                {
                    // The caller ignores this result, so a repeated key in a file is silently
                    // dropped.
                    return false;
                }
                m_section.Add(key, val);
                return true;
            }

            public string GetValByKey(string key)
            {
                if (m_section.ContainsKey(key))
                {
                    return m_section[key];
                }
                // A missing key gives null, the same as a missing section in GetVal.
                return null;
            }
        }

        private StreamReader m_streamReader;
        private Dictionary<string, ConfigSection> m_config = new Dictionary<string, ConfigSection>();
        /// <summary>
        /// The section currently receiving keys while reading. GetVal also assigns it.
        /// </summary>
        private ConfigSection m_tempSection;

        public bool LoadConfig(string fileName)
        {
            try
            {
                m_streamReader = new StreamReader(fileName);
            }
            catch (System.Exception ex)
            {
                // A missing or unreadable file is logged and reported as false rather than thrown.
                Debug.Log(ex.Message + " confg name:" + fileName);
                return false;
            }
            bool success = ReadFile();
            m_streamReader.Close();
            return success;
        }

        public bool LoadConfig(byte[] fileStream)
        {
            if (fileStream == null)
            {
                return false;
            }
            System.IO.MemoryStream ms = new System.IO.MemoryStream(fileStream);
            m_streamReader = new System.IO.StreamReader(ms);
            bool success = ReadFile();
            m_streamReader.Close();
            ms.Close();
            return success;
        }

        public string GetVal(string section, string key)
        {
            if (m_config.ContainsKey(section))
            {
                m_tempSection = m_config[section];
                return m_tempSection.GetValByKey(key);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 读取配置文件.
        /// </summary>
        /// <returns></returns>
        private bool ReadFile()
        {
            while (!m_streamReader.EndOfStream)
            {
                string str = m_streamReader.ReadLine();
                // Everything from "--" to the end of the line is a comment. For example, "speed =
                // 5 -- fast" becomes "speed=5" after the trimming and removal below.
                int index = str.IndexOf("--");
                if (index >= 0 && index < str.Length)
                {
                    str = str.Remove(index, str.Length - index);
                }
                str = str.Trim(new char[] { ' ', '\r', '\n' });
                // All spaces and tabs are removed, including those inside values, so "name = a b"
                // stores "ab".
                str = str.Replace(" ", string.Empty);
                str = str.Replace("\t", string.Empty);
                // A line containing both brackets starts a new section. The bracket characters are
                // trimmed from the ends, so "[Net]" is stored as "Net".
                if (str.Contains("[") && str.Contains("]"))
                {
                    str = str.Trim(new char[] { '[', ']' });
                    m_tempSection = new ConfigSection();
                    m_config.Add(str, m_tempSection);
                }
                else if (str.Contains("="))
                {
                    string[] stringList = str.Split(new char[] { '=' });
                    if (stringList.Length == 2)
                    {
                        m_tempSection.AddKeyVal(stringList[0], stringList[1]);
                    }
                    else
                    {
                        // A line with more than one '=' (such as "url=a=b", which splits into
                        // three parts) stops the read and makes LoadConfig return false. Anything
                        // read before it stays in m_config.
                        return false;
                    }
                }
            }
            // Blank lines and lines with neither brackets nor '=' are skipped.
            return true;
        }
    }
}
