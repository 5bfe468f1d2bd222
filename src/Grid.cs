/*
 * Stores one rectangular cell of a walkability grid on the XZ plane, where the 2D y coordinate
 * maps to world z. Set fixes the corners and derives both centres once, and the containment tests,
 * debug drawing and heuristic all read those cached values. LevelMap-style callers toggle IsValid
 * and CanChange to mark blocked cells. G, H, F and ParentGrid hold A* search state, and CompareTo
 * orders cells by F so a sorted open list yields the cheapest cell first.
 */
using UnityEngine;
using System;

public class Grid : IComparable<Grid>
{
    /// <summary>
    /// Cleared when the cell is blocked; blocked cells are drawn red by DrawGrid.
    /// </summary>
    protected bool m_isValid = true; 

    /// <summary>
    /// True only for blocks that may later be lifted again; permanent blocks keep it false.
    /// </summary>
    protected bool m_canChange = false;

    protected Vector2 m_topLeft = Vector2.zero;//左上角坐标

    protected Vector2 m_rightBottom = Vector2.zero;//右下角坐标

    protected Vector2 m_centerV2 = Vector2.zero;//中心坐标 

    protected Vector3 m_centerV3 = Vector2.zero;//中心坐标

    /// <summary>
    /// A* cost so far (G), estimated cost to the goal (H) and their sum (F), all in tenths of a
    /// world unit.
    /// </summary>
    public int G = 0;

    public int H = 0;

    public int F = 0;

    /// <summary>
    /// Predecessor on the found path; following it back from the goal rebuilds the route.
    /// </summary>
    public Grid ParentGrid = null;

    public int X = 0;

    public int Y = 0;

    public Grid()
    {

    }

    public Grid(Vector2 topLeft, Vector2 rightBottom)
    {
        Set(topLeft, rightBottom);
    }

    public void Set(Vector2 topLeft, Vector2 rightBottom)
    {
        // Bad corners are only logged; the values are still stored below. A zero width passes this
        // check, but a zero height does not.
        if (rightBottom.x < topLeft.x || rightBottom.y <= topLeft.y)
        {
            Debug.LogError(string.Format("error Grid! topLeft:{0},rigthbotton:{1}", topLeft, rightBottom));
        }

        m_topLeft.x = topLeft.x;

        m_topLeft.y = topLeft.y;

        m_rightBottom.x = rightBottom.x;

        m_rightBottom.y = rightBottom.y;

        // The centre is the midpoint of the corners: for corners (0,0) and (2,2) it is (1,1), and
        // CenterV3 becomes (1,0,1).
        m_centerV2.x = m_topLeft.x + (m_rightBottom.x - m_topLeft.x) / 2;

        m_centerV2.y = m_topLeft.y + (m_rightBottom.y - m_topLeft.y) / 2;

        m_centerV3 = new Vector3(this.Center.x, 0, this.Center.y);
    }

    public bool IsContains(Vector2 point, bool IsContainborder = false)
    {
        // With borders included, a point on a shared edge matches both neighbouring cells; without
        // them, it matches neither.
        if (IsContainborder)
        {
            if (point.x >= m_topLeft.x && point.x <= m_rightBottom.x && point.y >= m_topLeft.y && point.y <= m_rightBottom.y)
            {
                return true;
            }
        }
        else
        {
            if (point.x > m_topLeft.x && point.x < m_rightBottom.x && point.y > m_topLeft.y && point.y < m_rightBottom.y)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsContains(Vector3 point, bool IsContainborder = false)
    {
        if (IsContainborder)
        {
            // The grid's y range is checked against the point's world z, so the point's height is
            // ignored.
            if (point.x >= m_topLeft.x && point.x <= m_rightBottom.x && point.z >= m_topLeft.y && point.z <= m_rightBottom.y)
            {
                return true;
            }
        }
        else
        {
            if (point.x > m_topLeft.x && point.x < m_rightBottom.x && point.z > m_topLeft.y && point.z < m_rightBottom.y)
            {
                return true;
            }
        }

        return false;
    }

    public bool CanChange
    {
        set
        {
            m_canChange = value;
        }

        get
        {
            return m_canChange;
        }
    }

    public bool IsValid
    {
        set
        {
            m_isValid = value;
        }

        get
        {
            return m_isValid;
        }
    }

    public Vector2 Center
    {
        get
        {
            return  m_centerV2;
        }
    }

    public Vector3 CenterV3
    {
        get
        {
            return  m_centerV3;
        }
    }

    public void DrawGrid()
    {
        // The outline is drawn 2 units above the ground so it is not hidden by the terrain.
        float high = 2f;
        Vector3 LeftTop = new Vector3(m_topLeft.x, high, m_topLeft.y);
        Vector3 RightTop = new Vector3(m_rightBottom.x, high, m_topLeft.y);
        Vector3 RightBottom = new Vector3(m_rightBottom.x, high, m_rightBottom.y);
        Vector3 LeftBottom = new Vector3(m_topLeft.x, high, m_rightBottom.y);
        Debug.DrawLine(LeftTop, RightTop, Color.green);
        Debug.DrawLine(RightTop, RightBottom, Color.green);
        Debug.DrawLine(RightBottom, LeftBottom, Color.green);
        Debug.DrawLine(LeftBottom, LeftTop, Color.green);

        if (!this.IsValid)
        {
            Gizmos.color = Color.red;
            // The cube side is the cell width minus 0.5 on every axis, so it sits just inside the
            // outline.
            Gizmos.DrawCube(this.CenterV3 + new Vector3(0f, high, 0f), new Vector3(m_rightBottom.x - m_topLeft.x - 0.5f,
               m_rightBottom.x - m_topLeft.x - 0.5f, m_rightBottom.x - m_topLeft.x - 0.5f));
        }
    }

    public void DrawTarget()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawCube(this.CenterV3 + new Vector3(0f, 2f, 0f), new Vector3(m_rightBottom.x - m_topLeft.x - 0.5f,
            m_rightBottom.x - m_topLeft.x - 0.5f, m_rightBottom.x - m_topLeft.x - 0.5f));
    }

    public void CalH(Vector3 target)
    {
        // Manhattan distance on XZ, scaled by 10 and truncated. For centre (1,1) and target
        // (4,y,3), this gives (3+2)*10 = 50.
        H = (int)((Mathf.Abs(Center.x - target.x) + Mathf.Abs(Center.y - target.z)) * 10);
    }

    public override bool Equals(object obj)
    {
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        return base.ToString();
    }

    //A算法的List会自动排序
    public int CompareTo(Grid other)
    {
        // F is recomputed on both cells before comparing, so a sort stays correct even after G or
        // H changed since the last comparison.
        F = G + H;
        other.F = other.G + other.H;
        return F.CompareTo(other.F);//比较大小
    }
}
