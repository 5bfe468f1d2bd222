/*
 * Exports a level layout to XML. GetBuildingsInformation collects every LevelConfig under this
 * object and records the world position and y rotation of each of its children as one ConfigNpc.
 * WriteBuildingsInfoToFiles calls it first, builds a closed outline string from the start points
 * of m_configShape, and writes one levelConfig element per NPC. These elements sit under a root
 * named after LevelId and are saved as config_<LevelId>.xml.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using HelperTool;

public class GetBuildingInfo : MonoBehaviour
{
    /// <summary>
    /// 关卡ID
    /// </summary>
    public int LevelId = 0;

    public Transform NpcRoot;

    /// <summary>
    /// 线的父节点
    /// </summary>
    public Transform LineRoot;

    /// <summary>
    /// 获取到的NPC
    /// </summary>
    private List<ConfigNpc> m_npcs = new List<ConfigNpc>();

    /// <summary>
    /// Only StartPos of each line is exported, in list order.
    /// </summary>
    public List<LevelLine> m_configShape = new List<LevelLine>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 得到建筑物信息
    /// </summary>
    public void GetBuildingsInformation()
    {
        // Cleared so that repeated exports do not accumulate duplicate NPCs.
        m_npcs.Clear();

        // Without an argument this skips inactive objects and includes this object itself if it
        // carries a LevelConfig.
        LevelConfig[] npcs = this.transform.GetComponentsInChildren<LevelConfig>();
        for(int i = 0; i < npcs.Length; i++)
        {
            var npc = npcs[i];
            ConfigNpc confignpc = new ConfigNpc();
            var length = npc.transform.childCount;
            confignpc.id = npc.Id;
            // Each child transform is one placement of this NPC id.
            for (int j = 0; j < length; j++)
            {
                confignpc.poses.Add(npc.transform.GetChild(j).position);
                confignpc.dirs.Add(npc.transform.GetChild(j).eulerAngles.y);
            }
            m_npcs.Add(confignpc);
        }
    }

	/// <summary>
	/// 把建筑物信息写到文件夹
	/// </summary>
	/// <param name="path">目标文件夹</param>
	public void WriteBuildingsInfoToFiles(string path)
	{
        GetBuildingsInformation();

		XmlDocument xmlDoc = new XmlDocument ();
		XmlDeclaration dec = xmlDoc.CreateXmlDeclaration ("1.0", "utf-8", null);
		xmlDoc.AppendChild (dec);

        XmlNode root = xmlDoc.CreateElement("config_" + LevelId.ToString());
        // The path is concatenated directly, so it must end with a separator: "Out/" and LevelId 3
        // give "Out/config_3.xml".
        path = path + "config_" + LevelId.ToString() + ".xml";

        string shape = string.Empty;

        foreach (var line in m_configShape)
        {
            // "f0" rounds each coordinate to a whole number, and points are separated by ";".
            shape += line.StartPos.position.x.ToString("f0") + "," + line.StartPos.position.y.ToString("f0") + "," + line.StartPos.position.z.ToString("f0") + ";";
        }
        // Repeats the first point to close the outline and ends it with CRLF. With no lines the
        // shape stays empty.
        if(m_configShape.Count > 0)
        {
            var line = m_configShape[0];
            shape += line.StartPos.position.x.ToString("f0") + "," + line.StartPos.position.y.ToString("f0") + "," + line.StartPos.position.z.ToString("f0") + "\r\n";
        }
	    foreach(ConfigNpc npc in m_npcs)
	    {
            // Must run before pos and dir are read below.
            npc.CalString();

            var element = xmlDoc.CreateElement("levelConfig");
            var id = xmlDoc.CreateElement("关卡ID");
            id.InnerText = LevelId.ToString();

            var npcID = xmlDoc.CreateElement("NPCID");
            npcID.InnerText = npc.id.ToString();

            var Pos = xmlDoc.CreateElement("NPC位置");
            Pos.InnerText = npc.pos;
            var dir = xmlDoc.CreateElement("NPC方向");
            dir.InnerText = npc.dir;

            var sshape = xmlDoc.CreateElement("图形");
            // The same outline string is copied into every NPC element.
            sshape.InnerText = shape;

            element.AppendChild(id);
            element.AppendChild(npcID);
            element.AppendChild(Pos);
            element.AppendChild(dir);
            element.AppendChild(sshape);
            root.AppendChild(element);
        }

        xmlDoc.AppendChild(root);

        xmlDoc.Save(path);
	}

    /// <summary>
    /// Formats each component with one decimal, comma-separated: (1.24, 0, 3) gives "1.2,0.0,3.0".
    /// </summary>
    string Vector3ToString(Vector3 vec)
    {
        var ret = string.Empty;
        ret += vec.x.ToString("f1");
        ret += ",";
        ret += vec.y.ToString("f1");
        ret += ",";
        ret += vec.z.ToString("f1");
        return ret;
    }
}
