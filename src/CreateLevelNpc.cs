/*
 * Builds a level NPC from a network info struct and its template row. CreateNpc looks up the
 * template, then runs five steps in a fixed order: instantiate the model, attach the main effect,
 * attach the aureole, create the skill, and add and register the control component. The steps
 * share the static npcObject, which the model step sets; every later step reads it and does
 * nothing when it is null, so a missing prefab stops the whole build. Because this state is
 * static, each call overwrites the object left by the previous one.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class CreateLevelNpc
{
    private static GameObject npcObject = null;
    /// <summary>
    /// Reset at the start of each AddControlScript call, so when a script name matches no case,
    /// nothing is initialised or registered.
    /// </summary>
    private static NpcBase npc;
    private static NpcSkillBase npcSkill;

    private static Dictionary<string, int> attackTable;
    private static Dictionary<string, int> defenseTable;
    private static Dictionary<string, int> lifeTable;
    private static Dictionary<string, int> moveTable;

    /// <summary>
    /// 创建一个NPC
    /// </summary>
    /// <param name="npcInfo"></param>
    public static void CreateNpc(MsgDefine.Struct_Npc_Info npcInfo)
    {
        // 1. 创建Npc模型
        NpcTemplate npcTemplate = GameTables.npcTable.Get(npcInfo.tempId);
        // An unknown template id creates nothing.
        if (npcTemplate == null)
            return;

        CreateNpcModel(npcTemplate.MainModelName, new Vector3(npcInfo.pos.x, npcInfo.pos.y, npcInfo.pos.z), npcInfo.dir);

        // 2. 创建Npc主体特效
        CreateNpcEffect(npcTemplate);

        // 3. 创建Npc灵气特效
        CreateAureole(npcTemplate);

        // 4. 创建Npc技能 
        CreateNpcSkill(npcInfo.uid, npcInfo.tempId);  

        // 5. 给对象添加控制脚本
        AddControlScript(npcInfo, npcTemplate);    
    }

    /// <summary>
    /// 设置Npc的模型
    /// </summary>
    private static void CreateNpcModel(string modelName, Vector3 pos, float rot)
    {
        // Prefabs load from the Npc folder by model name. The instance gets the same name, the
        // given position, and a rotation about the y axis only, taken from dir.
        string path = "Npc/" + modelName;
        npcObject = ResouceManager.Instance.GetPrefab(path);

        if (npcObject != null)
        {
            // npcObject briefly holds the prefab and is then replaced by its instance, so later
            // steps work on the copy.
            npcObject = GameObject.Instantiate(npcObject) as GameObject;
            if (npcObject != null)
            {
                npcObject.name = modelName;
                npcObject.transform.position = pos;
                npcObject.transform.eulerAngles = new Vector3(0, rot, 0);
            }
        }
    }

    private static void CreateNpcEffect(NpcTemplate template)
    {
        if (npcObject == null)
            return;

        // "none" means no main effect, and a missing effect asset is skipped without a log.
        if (template.MainEffectName != "none")
        {
            GameObject effect = ResouceManager.Instance.GetEffect(template.MainEffectName);
            if (effect != null)
            {
                GameObject parent = null;
                // The mount point named in the template is used when found under the model;
                // otherwise the model root is used.
                Transform targetParent = GlobalDefine.FindTargetTransform(npcObject.transform, template.MainEffectPointName);

                if (targetParent != null)
                {
                    parent = targetParent.gameObject;
                }
                else
                {
                    parent = npcObject;
                }

                NGUITools.AddChild(parent, effect);
            }
        }
    }

    private static void CreateAureole(NpcTemplate template)
    {
        // Aureole prefabs come from the Other folder. An unknown mount name is logged, and the
        // aureole then goes on the model root.
        if (template.AureoModelName == "none" || npcObject == null)
            return;

        GameObject aureole = ResouceManager.Instance.GetPrefab("Other/" + template.AureoModelName);
        if (aureole != null)
        {
            Transform targetParent = GlobalDefine.FindTargetTransform(npcObject.transform, template.AureolePosName);

            if (targetParent == null)
            {
                Debug.Log("the mount is error !!!! The name is " + template.AureolePosName);
                aureole = NGUITools.AddChild(npcObject, aureole);
            }
            else
            {
                aureole = NGUITools.AddChild(targetParent.gameObject, aureole);
            }
        }
    }

    private static void AddControlScript(MsgDefine.Struct_Npc_Info info, NpcTemplate template)
    {
        if (npcObject == null)
            return;

        // The template's integer type is cast straight to ENpcType; an unknown value matches no
        // case and leaves npc null.
        ENpcType type = (ENpcType)template.NpcType;
        npc = null;
        // Building and Share types add a fresh component of the named class. Animal, Item and
        // Magic types go through AddNpcScript, which reuses a component already present.
        switch(type)
        {
            case ENpcType.ENpcType_Builidng:
                switch (template.ScriptName)
                {
                    case "FengChe":
                        npc = npcObject.AddComponent<FengChe>();
                        break;
                    case "FuWen":
                        npc = npcObject.AddComponent<FuWen>();
                        break;
                    case "KuangJing":
                        npc = npcObject.AddComponent<KuangJing>();
                        break;
                }
                break;
            case ENpcType.ENpcType_Animal:
                switch (template.ScriptName)
                {
                    case "CiWei":
                        npc = AddNpcScript("CiWei");
                        break;
                    case "JiangShi":
                        npc = AddNpcScript("JiangShi");
                        break;
                    case "XingXingTouShou":
                        npc = AddNpcScript("XingXingTouShou");
                        break;
                    case "DouDou":
                        npc = AddNpcScript("DouDou");
                        break;
                    case "DuMuChong":
                        npc = AddNpcScript("DuMuChong");
                        break;
                    case "LvXiaoRen":
                        npc = AddNpcScript("LvXiaoRen");
                        break;
                    case "DuGu":
                        npc = AddNpcScript("DuGu");
                        break;
                }
                // Animals are registered twice: in the animal dictionary here and in the general
                // NPC dictionary below.
                if (npc != null)
                {
                    ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.AddNpcAnimalDic(info.uid, npc as NpcAnimal);
                }
                break;
            case ENpcType.ENpcType_Item:
                // Item NPCs always get NpcItem, whatever ScriptName holds.
                npc = AddNpcScript("NpcItem");
                break;
            case ENpcType.ENpcType_Magic:
                switch (template.ScriptName)
                {
                    case "TuQiang":
                        // Several magic names share the MagicAreaAttack component, while YunShi
                        // leaves npc null.
                        npc = AddNpcScript("MagicAreaAttack");
                        break;
                    case "XianJing":
                        npc = AddNpcScript("MagicAreaAttack");
                        break;
                    case "HuoQiang":
                        npc = AddNpcScript("MagicAreaAttack");
                        break;
                    case "YunShi":
                        break;
                    case "HanBingJian":
                        npc = AddNpcScript("HanBingJian");
                        break;
                    case "DiCi":
                        npc = AddNpcScript("MagicAreaAttack");
                        break;
                    case "ShanDian":
                        npc = AddNpcScript("ShanDian");
                        break;
                    case "BingQiang":
                        npc = AddNpcScript("MagicAreaAttack");
                        break;
                }
                break;
            case ENpcType.ENPCType_Share:
                switch (template.ScriptName)
                {
                    case "FuWen":
                        npc = npcObject.AddComponent<FuWen>();
                        break;
                    case "FireTotem":
                        npc = npcObject.AddComponent<FireTotem>();
                        break;
                    case "IceTotem":
                        npc = npcObject.AddComponent<IceTotem>();
                        break;
                    case "FightingTotem":
                        npc = npcObject.AddComponent<FightingTotem>();
                        break;
                    case "EarthTotem":
                        npc = npcObject.AddComponent<EarthTotem>();
                        break;
                }
                break;
        }

        if (npc != null)
        {
            // A resolved component is initialised with the uid, template and camp. It is then
            // added to the current fighter's NPC manager, with that fighter cast to GameFighter.
            npc.InitNpc(info.uid, template, (ECAMP)info.camp);
            ((GameFighter)FighterManager.CurrFighter).CurrNpcManager.AddNpcManagerDic(info.uid, npc);
        }
    }     

    private static NpcBase AddNpcScript(string scriptName)
    {
        // Uses the string overloads of GetComponent and AddComponent, so scriptName must match a
        // component class name. The result is null when that component is not an NpcBase.
        if (npcObject.GetComponent(scriptName) == null)
            return npcObject.AddComponent(scriptName) as NpcBase;
        else
            return npcObject.GetComponent(scriptName) as NpcBase;
    }

    /// <summary>
    /// 创建Npc技能
    /// </summary>
    /// <param name="npcUid"></param>
    /// <param name="templateId"></param>
    private static void CreateNpcSkill(uint npcUid, int templateId)
    {
        if (npcObject == null) return;

        // The template is looked up again by id, and a SkillID of 0 means no skill.
        NpcTemplate template = GameTables.npcTable.Get(templateId);
        if (template == null || template.SkillID == 0)
            return;

        // The skill is keyed by the NPC uid in the NpcSkills singleton.
        DevelopEngine.MonoSingleton<NpcSkills>.Instance.CreateNpcSkill(npcUid,template.SkillID);        
    }
}
