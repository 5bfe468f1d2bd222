/*
 * Spawns world-space text from prefabs assigned in the inspector: a colored name label bound to a
 * target, and floating numbers for HP and MP changes. The floating-number prefab is chosen from
 * the color and the symbol type. The symbol type also sets the '+' or '-' prefix.
 */
using System.Collections;
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 头顶文字管理器
/// </summary>

public class GameTextManager : MonoSingleton<GameTextManager>
{
    public HeadName headNamePrefab;
    public DynamicTex dynamictexPrefabPlusMp;

    public DynamicTex dynamictexPrefabSubMp;
    public DynamicTex dynamictexPrefabSubHp;

    public float HeadHeight = 2;
    public float DynamicHeight = 4;

    /// <summary>
    /// 创建头顶名称 雇佣兵，名称
    /// </summary>
    public void CreateHeadName(Transform target, string name,ECAMP camp)
    {
        Color color = Color.white;
        // Camps other than blue, green and red keep white.
        if (camp == ECAMP.ECAMP_BLUE)
        {
            color = GameGlobal.COLOR_ROLE_HEADNAME_BLUE;
        }
        else if (camp == ECAMP.ECAMP_GREEN)
        {
            color = GameGlobal.COLOR_ROLE_HEADNAME_GREEN;
        }
        else if (camp == ECAMP.ECAMP_RED)
        {
            color = GameGlobal.COLOR_ROLE_HEADNAME_RED;
        }
        // Spawns the label HeadHeight + 5 above the target, which is 7 units with the default
        // HeadHeight of 2. SetHeadName then binds the label to the target.
        HeadName h = Instantiate(headNamePrefab, target.transform.position + new Vector3(0, HeadHeight + 5, 0), Quaternion.identity) as HeadName;
        h.SetHeadName(target, name, color);
    }

    public void CreateDynamicTex(Vector3 pos, string text, Color color, ESymbolType type)
    {
        pos += new Vector3(0, DynamicHeight, 0);
        DynamicTex dynamicTex = null;
        // Only red and green are handled. Red always uses the HP-loss prefab whatever the type,
        // and green picks the MP gain or loss prefab by type. Any other color spawns nothing and
        // returns.
        if (color == Color.red)
        {
            dynamicTex = Instantiate(dynamictexPrefabSubHp, pos, Quaternion.identity) as DynamicTex;
        }
        else if (color == Color.green)
        {
            if (type == ESymbolType.ESymbolType_Plus)
            {
                dynamicTex = Instantiate(dynamictexPrefabPlusMp, pos, Quaternion.identity) as DynamicTex;
            }
            else
            {
                dynamicTex = Instantiate(dynamictexPrefabSubMp, pos, Quaternion.identity) as DynamicTex;
            }
        }

        if (dynamicTex == null)
        {
            return;
        }

        switch (type)
        {
            case ESymbolType.ESymbolType_Plus:
                // pos here already includes the DynamicHeight lift. For example, text "20" with
                // Plus becomes "+20".
                dynamicTex.SetText(pos, "+" + text, color);
                break;
            case ESymbolType.ESymbolType_Minus:
                dynamicTex.SetText(pos, "-" + text, color);
                break;
            default:
                dynamicTex.SetText(pos, text, color);
                break;
        }
    }

    void Start()
    {
    }
    /// <summary>
    /// Spawns a green "+20" at this object's position once per second and stops after 1000
    /// iterations.
    /// </summary>
    IEnumerator Test()
    {
        int i = 0;
        while (true)
        {
            if (i == 1000)
            {
                yield break;
            }
            CreateDynamicTex(transform.position, "20", Color.green, ESymbolType.ESymbolType_Plus);
            yield return new WaitForSeconds(1);
            i++;            
        }
    }
	void Update () 
    {
	
	}
}
