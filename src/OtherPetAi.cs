/*
 * Makes a supply pet wander. It idles for a random number of seconds, walks grid by grid along a
 * path to a random empty grid, and idles again at the end. Each step is handed to OtherPetControl,
 * whose target callback calls OnTarget to start the next one. Init must run before SetStart(true),
 * since the move code reads both fields it stores.
 */
using DevelopEngine;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 补给战斗战车的移动控制
/// </summary>
public class OtherPetAi : MonoBehaviour
{
    private NativeFighter m_fg;
    private OtherPetControl m_pet;
    private bool m_isStart;
    private float m_interal;
    private bool m_idle;
    private float m_changeTime = 0.0f;

    protected int m_currPathIndex;
    private List<Grid> m_path;

    /// <summary>
    /// Starting or stopping both reset to idle; the idle timer only leads to a new wander while m_isStart is set.
    /// </summary>
    public void SetStart(bool isStart)
    {
        m_isStart = isStart;
        ToIdle();
    }

    public void Init(NativeFighter fg, OtherPetControl pet)
    {
        m_fg = fg;
        m_pet = pet;
        // Replaces any earlier callback; each arrival advances the path by one grid.
        m_pet.OnTargetCallBack = new OtherPetControl.OnTargetDelegate(OnTarget);
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (m_isStart && m_idle)
        {
            m_changeTime += Time.deltaTime;
            if (m_changeTime >= m_interal)
            {
                ToMove();
            }
        }
    }

    protected void ToIdle()
    {
        // The integer overload excludes the upper bound, so the pause is a whole number of seconds
        // from 6 to 11.
        m_interal = Random.Range(6, 12);
        m_idle = true;
        m_changeTime = 0;
    }

    protected void ToMove()
    {
        m_idle = false;
        Grid grid = m_fg.ShapeStar.Map.GetEmptyGrid();
        m_path = m_fg.ShapeStar.GetPath(transform.position, grid.CenterV3);
        // Set to -1 so that the first MoveNext increments it to index 0; an empty path returns
        // straight to idle.
        m_currPathIndex = -1;
        MoveNext();
    }

    protected void MoveNext()
    {
        m_currPathIndex++;
        if (m_currPathIndex >= m_path.Count)
        {
            ToIdle();
        }
        else
        {
            Vector3 target = m_path[m_currPathIndex].CenterV3;
            m_pet.MoveToTargetPoint(target, m_pet.PetInfo.PetAttr.moveSpeed);
        }
    }

    protected void OnTarget()
    {
        MoveNext();
    }
}
