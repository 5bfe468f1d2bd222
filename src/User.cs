/*
 * Keeps the player's account fields, region choice and client settings, and stores them as an XML
 * file at the path held by GameInfo. setUserRegionInfo takes the server's region list and falls
 * back to the first region with serverState 1 when the stored ID is zero or missing; it then fills
 * in the region name and message. Save gathers the live sound and graphics values before writing.
 * LoadSave reads the file back through Load, which applies those values to their managers and
 * registers this object as GameInfo's user. When GameInfo.IsEncrypt is set, the XML text passes
 * through a per-character XOR when writing and reading the file.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using DevelopEngine;
using System.Collections.Generic;
using System.Text;
using MsgDefine;
using System;

public class User
{
    /// <summary>
    /// Values mirror the int joyStickType field, which is saved and loaded as a plain number.
    /// </summary>
    public enum EJoyStickType
    {
        arrow = 0,
        joyStick = 1,
    }

    public uint userId = 0;
    public string userName = "none" ;
    public string password = "none";
    public string autoRegUserName = "none";
    public string autoRegPassWord = "none";
    public int regionId = 0;
	public float music = 0.5f;
    public float sound = 0.5f;
    /// <summary>
    /// Private, but written to the save file; Save refreshes it from GraphicsQuality first.
    /// </summary>
    private int quality = GraphicsQuality.GraphicsQuality_Beautiful;
    public bool shouldGuide = true;
    public bool noChallenge = false;
    public bool push = true;
    public int joyStickType = 0;
    public int newLevel = 0;
    public bool isRegistered = false;

    public string regionName = "none";
    public List<MsgRegionInfoToClient> regionList = new List<MsgRegionInfoToClient>();
    public MsgRegionInfoToClient regionMsg = null;
    private string m_dayInfo = string.Empty;

    public User()
    {

    }

    /// <summary>
    /// The zero check reads the user held by GameInfo, which is this object only once Load has
    /// succeeded. A zero ID gets the recommended region and is saved at once; an ID missing from
    /// the list is replaced but not saved here.
    /// </summary>
    public void setUserRegionInfo(List<MsgRegionInfoToClient> serverRegionList)
    {
        regionList = serverRegionList;
        if (Singleton<GameInfo>.Instance.user.regionId == 0)
        {
            setRecommendRegion();
            Save();
        }
        else if (isRegionInfoCurrect() == false)
        {
            setRecommendRegion();
        }
        setRegionMyInfo();
    }

    //根据服务器返回的服务器信息列表确定本地userRegionId
    public void setRegionMyInfo()
    {
        // There is no break, so the last entry with a matching id wins. regionMsg is not cleared
        // first, so an earlier match is kept if none is found now.
        foreach (MsgRegionInfoToClient info in regionList)
        {
            if (info.id == regionId)
            {
                regionName = info.regionName;
                regionMsg = info;
            }
        }
        // Falls back to the first region; an empty list throws ArgumentOutOfRangeException here.
        if (regionMsg == null)
        {
            regionMsg = regionList[0];
        }
    }

    //默认推荐服务器设置
    private void setRecommendRegion()
    {
        // Picks the first region with serverState 1; if none has it, regionId keeps its value.
        foreach (MsgRegionInfoToClient info in regionList)
        {
            if (info.serverState == 1)
            {
                regionId = info.id;
                break;
            }
        }
    }

    //检查从服务器返回的服务器信息列表中是否有本地默认服务器，没有则改为推荐服务器
    private bool isRegionInfoCurrect()
    {
        bool result = false;
        foreach (MsgRegionInfoToClient info in regionList)
        {
            if (regionId == info.id)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 每日第一次登陆信息
    /// 以Json格式存储
    /// </summary>
    public string DayInfo
    {
        get
        {
            return m_dayInfo;
        }
        set
        {
            m_dayInfo = value;
        }
    }

    public string GetSavePath()
    {
        return Singleton<GameInfo>.Instance.m_savePath;
    }

    public void DelelteUser()
    {
        if (File.Exists(GetSavePath()))
            File.Delete(GetSavePath());
    }

    /// <summary>
    /// Returns false on any exception, including a missing file or malformed XML. In the encrypted
    /// case the whole file is read as text and decoded before parsing.
    /// </summary>
    public bool LoadSave()
    {
        try
        {
            if (GameInfo.IsEncrypt)
            {
                StreamReader fs = new StreamReader(GetSavePath());
                string text = fs.ReadToEnd();
                fs.Close();
                StringBuilder builder = new StringBuilder(text);
                Decrypt(builder);
                return LoadXml(builder.ToString());
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(GetSavePath());
            return Load(xmlDoc);
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Parses the bytes as plain XML; no decoding is applied even when GameInfo.IsEncrypt is set.
    /// </summary>
    public bool LoadSave(byte[] text)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        try
        {
            MemoryStream stream = new MemoryStream(text);
            xmlDoc.Load(stream);
            return Load(xmlDoc);
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// XORs each character with the same constant, so Encrypt and Decrypt are identical and running
    /// either twice restores the text. Only the low eight bits of each character change, and the
    /// length stays the same.
    /// </summary>
    protected void Encrypt(StringBuilder text)
    {
        for (int i = 0; i < text.Length; ++i)
        {
            text[i] = (char)(text[i] ^ 0xab);
        }
    }

    protected void Decrypt(StringBuilder text)
    {
        for (int i = 0; i < text.Length; ++i)
        {
            text[i] = (char)(text[i] ^ 0xab);
        }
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
        catch (System.Exception)
        {
            return false;
        }
    }
    //Save
    public void Save()
    {
      
        // Music, sound and quality are read back from their managers before being written, so the
        // file holds the live settings and not the fields' old values.
        XmlDocument xmlDoc = new XmlDocument();
        XmlDeclaration xmldecl;
        xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
        XmlNode root = xmlDoc.CreateElement("user_root");
        XmlNode nodeUserName = xmlDoc.CreateElement("userName");
        nodeUserName.InnerText = userName;
        XmlNode nodePassWord = xmlDoc.CreateElement("passWord");
        nodePassWord.InnerText = password;
        XmlNode nodeAutoRegUserName = xmlDoc.CreateElement("autoRegUserName");
        nodeAutoRegUserName.InnerText = autoRegUserName;
        XmlNode nodeAutoRegPassWord = xmlDoc.CreateElement("autoRegPassWord");
        nodeAutoRegPassWord.InnerText = autoRegPassWord;

        XmlNode nodeRegionId = xmlDoc.CreateElement("regionId");
        nodeRegionId.InnerText = regionId.ToString();
        

        XmlNode nodeMusic = xmlDoc.CreateElement("music");
		music = MonoSingleton<SoundManager>.Instance.MusicValue;
        nodeMusic.InnerText = music.ToString();
        
        XmlNode nodeSound = xmlDoc.CreateElement("sound");
        sound = MonoSingleton<SoundManager>.Instance.SoundValue;
        nodeSound.InnerText = sound.ToString();

        XmlNode nodeQuality = xmlDoc.CreateElement("quality");
        quality = MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel;
        nodeQuality.InnerText = quality.ToString();

        XmlNode nodePush = xmlDoc.CreateElement("push");
         
        // Booleans are written as 1 and 0 to match the integer parsing in Load.
        if (push)
            nodePush.InnerText = "1";
        else
            nodePush.InnerText = "0";

        XmlNode nodeNoChallenge = xmlDoc.CreateElement("noChallenge");
        if (noChallenge)
            nodeNoChallenge.InnerText = "1";
        else
            nodeNoChallenge.InnerText = "0";

        XmlNode nodeJoyStickType = xmlDoc.CreateElement("joyStickType");
        nodeJoyStickType.InnerText = joyStickType.ToString();
        XmlNode nodeNewLevel = xmlDoc.CreateElement("newLevel");
        nodeNewLevel.InnerText = newLevel.ToString();

        root.AppendChild(nodeUserName);
        root.AppendChild(nodePassWord);
        root.AppendChild(nodeAutoRegUserName);
        root.AppendChild(nodeAutoRegPassWord);
        root.AppendChild(nodeRegionId);
        root.AppendChild(nodeMusic);
        root.AppendChild(nodeSound);
        root.AppendChild(nodeQuality);
        root.AppendChild(nodePush);
        root.AppendChild(nodeNoChallenge);
        root.AppendChild(nodeJoyStickType);
        root.AppendChild(nodeNewLevel);

        xmlDoc.AppendChild(xmldecl);
        xmlDoc.AppendChild(root);

        // The encrypted file holds the XOR-encoded InnerXml text, which LoadSave decodes whole
        // before parsing; the plain path lets XmlDocument write the file.
        if (GameInfo.IsEncrypt)
        {
            StringBuilder text = new StringBuilder(xmlDoc.InnerXml);
            Encrypt(text);
            StreamWriter fs = new StreamWriter(GetSavePath());
            fs.Write(text.ToString());
            fs.Flush();
            fs.Close();
        }
        else
            xmlDoc.Save(GetSavePath());
    }

    /// <summary>
    /// Every element except newLevel must exist. A missing one or a bad number is caught and
    /// returns false, but fields read before the failure keep their new values and may already have
    /// been passed to the sound and graphics managers.
    /// </summary>
    protected bool Load(XmlDocument xmlDoc)
    {
        try
        {
            XmlNode root = xmlDoc.SelectSingleNode("user_root");
            XmlNode nodeUserName = root.SelectSingleNode("userName");
            userName = nodeUserName.InnerText;
            XmlNode nodePassWord = root.SelectSingleNode("passWord");
            password = nodePassWord.InnerText;
            XmlNode nodeAutoRegUserName = root.SelectSingleNode("autoRegUserName");
            autoRegUserName = nodeAutoRegUserName.InnerText;
            XmlNode nodeAutoRegPassWord = root.SelectSingleNode("autoRegPassWord");
            autoRegPassWord = nodeAutoRegPassWord.InnerText;
            XmlNode nodeRegionId = root.SelectSingleNode("regionId");
            regionId = int.Parse(nodeRegionId.InnerText);

            
            XmlNode nodeMusic = root.SelectSingleNode("music");
            music = float.Parse(nodeMusic.InnerText);
            MonoSingleton<SoundManager>.Instance.MusicValue = music;
            
            XmlNode nodeSound = root.SelectSingleNode("sound");
            sound = float.Parse(nodeSound.InnerText);
            MonoSingleton<SoundManager>.Instance.SoundValue = sound;
            
            XmlNode nodeQuality = root.SelectSingleNode("quality");
            quality = int.Parse(nodeQuality.InnerText);
            MonoSingleton<GraphicsQuality>.Instance.GraphicsQualityLevel = quality;

            // Values other than 1 or 0 leave push unchanged; noChallenge below follows the same
            // rule.
            XmlNode nodePush = root.SelectSingleNode("push");
            int pushNum = int.Parse(nodePush.InnerText);
            if (pushNum == 1)
                push = true;
            else if (pushNum == 0)
                push = false;

            XmlNode nodeNoChallenge = root.SelectSingleNode("noChallenge");
            int noChallengeNum = int.Parse(nodeNoChallenge.InnerText);
            if (noChallengeNum == 1)
                noChallenge = true;
            else if (noChallengeNum == 0)
                noChallenge = false;

            XmlNode nodeJoyStickType = root.SelectSingleNode("joyStickType");
            joyStickType = int.Parse(nodeJoyStickType.InnerText);

            // A file without newLevel still loads, with the value set to 0.
            XmlNode nodeNewLevel = root.SelectSingleNode("newLevel");
            if (nodeNewLevel != null)
                 newLevel = int.Parse(nodeNewLevel.InnerText);
            else
                 newLevel = 0;
        }
        catch (Exception e)
        {
            Debug.Log("load save fail " + e.Message);
            return false;
        }
        // Only a successful load makes this object GameInfo's user.
        Singleton<GameInfo>.Instance.user = this;
        return true;
    }
}
