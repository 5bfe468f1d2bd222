/*
 * Keeps game-wide session state as a singleton: the loaded User, a map of up to three users keyed
 * by nickname, the current nickname and the player role. SetCurrUser, AddUser and DeleteUser
 * change the nickname map and then call Save, which writes through m_user, so m_user must be set
 * before any of them. LoadSave reads the file at m_savePath, decoding it with a per-character XOR
 * when IsEncrypt is set. Load failures come back as false rather than as exceptions. The
 * byte-array overload builds a new User straight from supplied data.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using DevelopEngine;
using System.Collections.Generic;

public class GameInfo : Singleton<GameInfo>
{
    /// <summary>
    /// Static, so it picks the XOR-decoded or the plain XML branch of LoadSave for every load.
    /// </summary>
    public static bool IsEncrypt = true;
    public static string GameName = "tafang";

    public const int MAX_USER_COUNT = 3;

    private User m_user;
    public User user { get { return m_user; } set { m_user = value; } }


    private string m_currNickName = "none";
    private Dictionary<string, User> m_users = new Dictionary<string, User>();

    public string m_savePath = GlobalDefine.PersistentDataPath + "UserSave.sav";

    public string CurrNickName { get { return m_currNickName; } }

    public RoleNew PlayerRole;

	public static GuidManager Guid;

    private User m_currUser;
    public User CurrUser
    { get { return m_currUser; } }
	/// <summary>
	/// True only after SetCurrUser found the nickname in m_users; false after an unknown nickname.
	/// </summary>
	public bool isNet;

    public int GetUserCount()
    {
        return m_users.Count;
    }

    /// <summary>
    /// An unknown nickname still becomes the current name, but m_currUser is set to null; Save runs
    /// in both cases.
    /// </summary>
    public void SetCurrUser(string nickName)
	{
        m_currNickName = nickName;
        if (m_users.ContainsKey(nickName))
        {
			isNet = true;
            m_currUser = m_users[nickName];
        }
        else
        {
			isNet = false;
            m_currUser = null;
        }

        Save();
	}

	public void SetCurrUser()
	{
	}
    

	public bool DeleteUser(string nickName)
	{
        // The count check keeps the last user: with only "a" stored, DeleteUser("a") returns false
        // and nothing changes.
        if (m_users.Count > 1 && m_users.ContainsKey(nickName))
        {
            m_users[nickName].DelelteUser();
            m_users.Remove(nickName);
            Save();
            return true;
        }
		return false;
	}

	/// <summary>
	/// Rejects a nickname already present, and any add once three users exist. The object currently
	/// in user is stored under the nickname and then made current through SetCurrUser.
	/// </summary>
	public bool AddUser(string nickName)
	{
        if (m_users.ContainsKey(nickName))
        {
            return false;
        }
        if (m_users.Count < MAX_USER_COUNT)
        {
            m_users.Add(nickName, user);
			SetCurrUser(nickName);
			Save();
			m_currUser.Save();
			return true;
		}
		return false;

	}


    public List<string> GetNickNameList()
    {
        // Returns a copy of the keys, so callers can change the list without touching m_users.
        return new List<string>(m_users.Keys);
	}
    public bool LoadSave()
    {
        try
        {
            if(IsEncrypt)
            {
                // The whole file is read first because the XOR has to be undone on every character
                // before the text can be parsed.
                StreamReader sr = new StreamReader(m_savePath);
                string text = sr.ReadToEnd();
                sr.Close();

                StringBuilder sb = new StringBuilder(text);
                Decrypt(sb);
                return LoadXml(sb.ToString());
            }
            else
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_savePath);
                return Load(xmlDoc);
            }
        }
        catch (Exception e)
        {
            // A missing file, a read error or a parse failure all end here as false.
            return false;
        }
    }
    /// <summary>
    /// Encrypt and Decrypt apply the same XOR to each UTF-16 char, so either one undoes the other:
    /// 'A' (0x41) becomes 0xEA, and XOR again gives 0x41; the high byte is unchanged.
    /// </summary>
    protected void Encrypt(StringBuilder text)
    {
        for (int i = 0; i < text.Length; ++i)
        {
            text[i] = (char)(text[i] ^ 0xAB);
        }
        return;
    }
    protected void Decrypt(StringBuilder text)
    {
        for (int i = 0; i < text.Length; ++i)
        {
            text[i] = (char)(text[i] ^ 0xAB);
        }
        return;
    }
    protected bool LoadXml(string text)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        try
        {
            xmlDoc.LoadXml(text);
            return Load(xmlDoc);
        }
        catch (Exception e)
        {
            return false;
        }
    }
    public bool LoadSave(byte[] text)
    {
        try
        {
            // m_user is replaced before loading, so after an exception it holds the new, partly
            // loaded User.
            m_user = new User();
            m_user.LoadSave(text);
        }
        catch (Exception e)
        {
            return false;
        }
        return true;
    }

    public void Save()
    {
        m_user.Save();
    }
    protected bool Load(XmlDocument xmlDoc)
    {
        try
        {
            // Keeps an existing m_user or creates one, then calls its parameterless LoadSave; any
            // exception becomes false.
            if (m_user != null)
            {
                m_user.LoadSave();
            }
            else
            {
                m_user = new User();
                m_user.LoadSave();
            }
        }
        catch (Exception e)
        {
            return false;
        }
        return true;
    }

}
