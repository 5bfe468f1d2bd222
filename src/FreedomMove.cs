/*
 * Moves an NPC along grid paths from the fighter's path finder, in one of two modes. Wander mode
 * (NpcStartMove) picks a destination grid, walks the path grid by grid through ReachTarget, and
 * stops when the path runs out. Track mode (FollowToTrack) plans a path to the grid under a target
 * point. In Move, however, it stops once the first grid is reached and sets IsCanTarck, so the
 * caller replans toward the target's newest position. Both modes share m_paths and m_index:
 * FindPath rebuilds the path and GetNextGrid consumes it in order.
 */
using DevelopEngine;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 自由移动
/// </summary>
public class FreedomMove : NpcMoveBase
{
    protected bool m_isTrack; // 追踪
    protected bool m_isCatchTarget;

    protected Grid m_grid;
    protected List<Grid> m_paths;
    protected int m_index;

    protected Grid m_targetGrid;

    protected Vector3 m_trackTarget;

    /// <summary>
    /// 寻路依据
    /// true 目标取形状边线附近的点
    /// false 目标取地图上的空格子
    /// </summary>
    protected bool m_isFindPathInShape;

    /// <summary>
    /// 检测是否到了目标
    /// </summary>
    protected float m_reachedDistance = 0.1f;

    /// <summary>
    /// 是否可以追踪 
    /// true 可继续追踪
    /// </summary>
    protected bool m_isCanTarck = true;

    /// <summary>
    /// 是否可以追踪
    /// </summary>
    public bool IsCanTarck
    {
        get { return m_isCanTarck; }
        set { m_isCanTarck = value; }
    }

    /// <summary>
    /// 寻路依据
    /// </summary>
    public bool IsFindPathInShape
    {
        get
        {
            return m_isFindPathInShape;
        }
        set
        {
            m_isFindPathInShape = value;
        }
    }

    /// <summary>
    /// 是否追踪
    /// </summary>
    public bool IsTrack
    {
        get { return m_isTrack; }
    }

    /// <summary>
    /// 初始化属性
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="speed"></param>
    public override void Init(uint npcId, float speed , int npcType)
    {
        base.Init(npcId, speed, npcType);

        m_isTrack = false;
        m_isCatchTarget = false;

        // Example: a speed of 3 at 60 fps gives 3 × 0.0167 ≈ 0.05 world units, the distance
        // covered in one frame.
        m_reachedDistance = m_currSpeed * Time.deltaTime;

        m_isFindPathInShape = false;
        m_isCanTarck = true;
    }

    /// <summary>
    /// 启动移动
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="speed"></param>
    public override void StartMove(Vector3 dir, float speed)
    {
        base.StartMove(dir, speed);
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public override void StopMove()
    {
        base.StopMove();
    }

    protected override void Move()
    {
        if (m_isMove == true)
        {
            if (m_targetGrid == null)
            {
                return;
            }

            // Arrival is judged by the distance no longer shrinking, not by a threshold.
            float distance = Vector3.Distance(transform.position, m_targetGrid.CenterV3);
            if (distance > 0)
            {
                RotateTowards();
                
                transform.Translate(m_direction * m_currSpeed * Time.deltaTime, Space.World);

                float disNow = Vector3.Distance(transform.position, m_targetGrid.CenterV3);

                // Example: 0.04 from the centre with a 0.1 step ends 0.06 past it; 0.06 ≥ 0.04
                // counts as arrival, so overshooting the centre still ends the step.
                if (disNow >= distance)
                {
                    // Track mode stops at the first grid without asking ReachTarget for the next
                    // one, and hands control back through IsCanTarck.
                    if (m_isTrack == true)
                    {
                        m_isCanTarck = true;
                        m_isMove = false;
                        return;
                    }
                    
                    ReachTarget();
                }
            }
            else
            {
                if (m_isTrack == true)
                {
                    m_isCanTarck = true;
                    m_isMove = false;
                    return;
                }
                
                ReachTarget();
            }
        }
    }

    /// <summary>
    /// 开始移动
    /// 寻路新开始
    /// 不追踪
    /// </summary>
    public virtual void NpcStartMove(float speed)
    {
        m_currSpeed = speed;
        m_isTrack = false;
        FindPath();
        // Takes the first grid of the new path; if the path is null or empty, no movement starts.
        m_targetGrid = GetNextGrid();
        if (m_targetGrid != null)
        {
            Vector3 dir = (m_targetGrid.CenterV3 - transform.position).normalized;
            m_isCatchTarget = false;
            StartMove(dir, m_currSpeed);
        }
    }

    public virtual void FollowToTrack(Vector3 target, float speed)
    {
        m_trackTarget = target;
        m_currSpeed = speed;
        m_isTrack = true;
        m_isMove = true;
        // Cleared so that the caller doesn't replan every frame; Move sets it back once the first
        // grid is reached.
        m_isCanTarck = false;
        
        FindPath();

        m_targetGrid = GetNextGrid();
        if (m_targetGrid != null)
        {
            Vector3 dir = (m_targetGrid.CenterV3 - transform.position).normalized;
            StartMove(dir, m_currSpeed);
        }
    }

    /// <summary>
    /// 是否追上目标
    /// </summary>
    /// <returns></returns>
    public virtual bool IsCatchTarget()
    {
        return m_isCatchTarget;
    }

    /// <summary>
    /// 到达目标
    /// </summary>
    protected void ReachTarget()
    {
        Grid grid = GetNextGrid();
        if (grid != null)
        {
            m_targetGrid = grid;
            m_target = m_targetGrid.CenterV3;
            // The direction is recomputed from the current position for each new grid, and Move's
            // per-frame step uses it.
            m_direction = (m_targetGrid.CenterV3 - transform.position).normalized;
        }
        else
        {
            if (m_isTrack == true) // 是追踪的 停止移动 追踪到达
            {
                m_isCatchTarget = true;
                m_isTrack = false;
            }
            StopMove();
        }
    }

    /// <summary>
    /// 获得下一目标格子
    /// </summary>
    /// <returns></returns>
    protected Grid GetNextGrid()
    {
        if (m_paths == null)
        {
            return null;
        }

        if (m_index < m_paths.Count)
        {
            // Post-increment returns the current grid and then advances: with three grids, the
            // calls return [0], [1] and [2], then null.
            return m_paths[m_index++];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 寻路
    /// </summary>
    protected void FindPath()
    {
        // m_index is reset only when a list already exists; on the first call it still holds its
        // default zero.
        if (m_paths != null)
        {
            m_paths.Clear();
            m_index = 0;
        }

        // Destination priority: the track target first, then a point near the shape's line,
        // otherwise a random empty grid.
        if (m_isTrack == true)
        {
            // 追踪目标
            m_grid = FighterManager.CurrFighter.FindPath.Map.GetGridByPoint(m_trackTarget);
        }
        else
        {
            if (m_isFindPathInShape == true)
            {
                // 形状边线附近的点
                Vector3 point = FighterManager.CurrFighter.CurrShape.GetPointNearLine();
                // Keeps the NPC's own height, so the lookup uses only the shape point's XZ
                // position.
                point = new Vector3(point.x, transform.position.y, point.z);
                m_grid = FighterManager.CurrFighter.FindPath.Map.GetGridByPoint(point);
            }
            else
            {
                if (FighterManager.CurrFighter != null)
                {
                    m_grid = FighterManager.CurrFighter.FindPath.Map.GetEmptyGrid();
                }
            }
        }

        // When no destination grid is found, m_paths stays cleared or null, and GetNextGrid
        // returns null.
        if (m_grid != null && FighterManager.CurrFighter != null)
        {
            m_paths = FighterManager.CurrFighter.FindPath.GetPath(transform.position, m_grid.CenterV3);
        }
    }

    /// <summary>
    /// 寻路目标
    /// </summary>
    /// <param name="point"></param>
    protected void FindTrackPath(Vector3 point)
    {
        if (m_paths != null)
        {
            m_paths.Clear();
            m_index = 0;
        }

        m_grid = FighterManager.CurrFighter.FindPath.Map.GetGridByPoint(point);

        if (m_isFindPathInShape == true)
        {
            // Recalculated before GetPath, so the search uses the map as it stands against the
            // current shape.
            FighterManager.CurrFighter.FindPath.Map.CalOutShapeGrid(FighterManager.CurrFighter.CurrShape);
        }

        m_paths = FighterManager.CurrFighter.FindPath.GetPath(transform.position, m_grid.CenterV3);
    }

    private void OnDrawGizmos()
    {
    }
}
