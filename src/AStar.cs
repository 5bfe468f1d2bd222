/*
 * A* pathfinding over the grids of a LevelMap. GetPath clears the shared open, closed and path
 * lists, resolves both points to grids, then SearchPath repeatedly expands m_currGrid and scores
 * its eight neighbours through CheckNodeStatus until the end grid is closed or the open list
 * empties. GetPath reads m_map directly, so Map must be read once first, or m_map set, or the call
 * throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class AStar {

	public Grid m_currGrid;
	protected LevelMap m_map;
    //记录开始格子
    private Grid m_startGrid;
    //记录目标格子
    private Grid m_endGrid;
    //记录open表和close表
    private List<Grid> m_openList = new List<Grid>();
    private List<Grid> m_closeList = new List<Grid>();
    //记录路径
    private List<Grid> m_path = new List<Grid>();

    public LevelMap Map
    {
        get
        {
            if (m_map == null)
            {
                m_map = new LevelMap();                
            }
            return m_map;
        }
    }

    public List<Grid> GetPath(Vector3 start, Vector3 end) {
    	m_path.Clear();
        m_openList.Clear();
        m_closeList.Clear();

        m_startGrid = m_map.GetGridByPoint(start);
        m_endGrid = m_map.GetGridByPoint(end);
        if (m_startGrid == null)
        {
            Debug.Log("null start grid");
            return new List<Grid>();
        }
        if (m_endGrid == null)
        {
            Debug.Log("null end grid");
            return new List<Grid>();
        }
        m_currGrid = m_startGrid;
        SearchPath();
        // A copy is returned so the next search, which clears m_path, leaves the caller's list
        // intact.
        return new List<Grid>(m_path);
    }

    /// <summary>
    /// Each expansion recurses once, so the call depth grows with the number of grids expanded.
    /// </summary>
    protected virtual void SearchPath()
    {
        //从open表中删除当前格子
        m_openList.Remove(m_currGrid);
        //将当前格子添加到close表中
        m_closeList.Add(m_currGrid);
        //将当前格子周围的格子添加到open表中
        AddNodeToOpenList();
        //如果找到目标格子
        if (m_closeList.Contains(m_endGrid))
        {
            // When this runs, m_currGrid is the end grid, so the walk starts at its parent and
            // stops before start: the path holds neither endpoint and is empty when start equals
            // end.
            Grid fatherNode = m_currGrid.Equals(m_startGrid) ? null : m_currGrid.ParentGrid;
            while (fatherNode != null && !fatherNode.Equals(m_startGrid))
            {
                m_path.Add(fatherNode);
                fatherNode = fatherNode.ParentGrid;
            }
            m_path.Reverse();
        }
        else if (m_openList.Count == 0)
        {
        }
        else
        {
            m_currGrid = GetNextNode();
            SearchPath();
        }
    }

	public Grid GetNextNode()
    {
        // The first grid in Sort order is expanded next; it stays in the open list until
        // SearchPath removes it.
        m_openList.Sort();
        return m_openList[0];
    }

    private void AddNodeToOpenList()
    {        
        //上、上右、右、右下、下、左下、左、左上
        int[,] nodeOffset = new int[,]{{-1, 1}, {0, 1}, {1, 1}, {1, 0}, {1, -1}, {0, -1}, {-1, -1}, {-1, 0}};
        for (int i = 0; i < 8; i++)
        {
            // X is treated as row and Y as column, so from (3,3) the offset {-1,1} gives (2,4).
            int new_row = m_currGrid.X + nodeOffset[i, 0];
            int new_col = m_currGrid.Y + nodeOffset[i, 1];
            if (new_row < 0 || new_row >= m_map.Row || new_col < 0 || new_col >= m_map.Col)
            {
                continue;
            }
            Grid childNode = m_map[new_row, new_col];            
            if (!childNode.IsValid)
            {
                continue;
            }
            if (m_closeList.Contains(childNode))
            {
                continue;
            }
            CheckNodeStatus(childNode);
        }
    }

    private void CheckNodeStatus(Grid childNode)
    {
        // The step cost is 10 orthogonally and 14 diagonally.
        int stepG = CalcG(childNode);
        //计算该格到目标格的H值
        childNode.H = CalcH(childNode, m_endGrid);
        if (m_openList.Contains(childNode))
        {
            //如果起始格子路径的G值小于当前格子的G值
            if (m_currGrid.G + stepG <= childNode.G)
            {
                // With <=, a route of equal cost also takes over the parent.
                childNode.ParentGrid = m_currGrid;
                //计算该格格到起始格的距离G值                
                childNode.G = m_currGrid.G + stepG;
            }
        }
        else
        {
            //添加该格的父节点
            childNode.ParentGrid = m_currGrid;
            //计算该格格到起始格的距离G值
            childNode.G = stepG + m_currGrid.G;
            //将该格子添加到open表中
            m_openList.Add(childNode);
        }
    }

    private int CalcH(Grid node1, Grid node2)
    {
        //计算H值的方法是曼哈顿距离法
        int tempH = (int)(Mathf.Abs(node2.Center.x - node1.Center.x) + Mathf.Abs(node2.Center.y - node1.Center.y));
        // World-space centre x and y are used, not z; centres 3 apart in x and 2 in y give (int)5
        // * 10 = 50.
        return tempH * 10;
    }

    private int CalcG(Grid node)
    {
        //如果格子子节点的X或者Y与当前格子的X或者Y相等的话
        if (node.X == m_currGrid.X || node.Y == m_currGrid.Y)
        {
            // Sharing a row or column means an orthogonal step.
            return 10;
        }
        //否则为斜着的
        return 14;        
    }

    //画线
    public void DrawPath()
    {
        Gizmos.color = Color.blue;
        // Draws only the last path found, and needs at least two grids to draw anything.
        for (int i = 0; i < m_path.Count - 1; ++i ) {
            Gizmos.DrawLine(m_path[i].CenterV3, m_path[i + 1].CenterV3);
        }  
    }   
}
