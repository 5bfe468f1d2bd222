/*
 * Builds a row-by-column array of Grid cells over a rectangle and keeps each cell's walkability up
 * to date. InitGrid must run first, because every other method walks m_grids. Raycasts against
 * tagged layers (CheckUnableGrid) and lists of points (CalBuildingsInGrid) set permanent blocks
 * with CanChange false. CalOutShapeGrid lays temporary blocks that it lifts again once the shape
 * moves away. Lookups give a cell by index, by world point or at random among the walkable cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelMap
{
    protected int m_row = 0;

    protected int m_col = 0;

    /// <summary>
    /// Indexed [row, col], where row runs along x and col runs along world z.
    /// </summary>
    protected Grid[,] m_grids;

    public LevelMap()
    {

    }

    public int Row
    {
        get
        {
            return m_row;
        }
    }

    public int Col
    {
        get
        {
            return m_col;
        }
    }

    public void InitGrid(Vector2 leftBottom, Vector2 rightTop, int side)
    {
        // Counts are truncated and then incremented, so the cells always reach past rightTop. For
        // leftBottom (0,0), rightTop (10,6) and side 2, this gives 6 rows by 4 columns, covering x
        // 0–12 and z 0–8.
        m_row = (int)((rightTop.x - leftBottom.x) / side) + 1;

        m_col = (int)((rightTop.y - leftBottom.y) / side) + 1;

        m_grids = new Grid[Mathf.Abs(m_row), Mathf.Abs(m_col)];

        for (int i = 0; i < m_row; i++)
        {
            for (int j = 0; j < m_col; j++)
            {
                // The cell's "topLeft" is its low-x, low-z corner, which satisfies Grid.Set's
                // check that rightBottom is the larger corner.
                Vector2 topLeft = new Vector2(leftBottom.x + side * i, leftBottom.y + j * side);

                Vector2 rightBottom = new Vector2(leftBottom.x + side * (i + 1), leftBottom.y + (j + 1) * side);

                Grid grid = new Grid(topLeft, rightBottom);

                grid.X = i;

                grid.Y = j;

                grid.IsValid = true;

                m_grids[i, j] = grid;
            }
        }

    }

    public void DrawGrids()
    {
        foreach (var grid in m_grids)
        {
            if (grid != null)
            {
                grid.DrawGrid();
            }
        }
    }

    //根据避开点形成路障
    public void CalOutShapeGrid(Shape shape)
    {
        // Cells under the shape are blocked, and those that were free are marked changeable; cells
        // it has left are freed again only while CanChange is true, so blocks set by buildings or
        // terrain stay.
        foreach (Grid grid in m_grids)
        {
            // Only the cell centre is tested, so a shape that covers part of a cell without
            // reaching its centre leaves the cell walkable.
            if (shape.IsInShape(grid.CenterV3))
            {
                if (grid.IsValid)
                {
                    grid.CanChange = true;
                }
                grid.IsValid = false;
            }
            else if(grid.CanChange) //recover 
            {
                grid.IsValid = true;
            }
        }
    }

    public void CalBuildingInGrid(Vector3 pt)
    {
        foreach (Grid grid in m_grids)
        {
            // The containment test excludes borders, so a point exactly on a cell edge blocks
            // nothing. The loop stops at the first match. CanChange is left as it was, so
            // CalOutShapeGrid may still free this cell.
            if (grid.IsContains(pt))
            {
                grid.IsValid = false;
                break;
            }
        }
    }

    //根据不经过的点形成路障
    public void CalBuildingsInGrid(List<Vector3> pts)
    {
        foreach (Grid grid in m_grids)
        {
            foreach (Vector3 i in pts)
            {
                if (grid.IsContains(i))
                {
                    grid.IsValid = false;
                    // Clearing CanChange makes the block permanent: CalOutShapeGrid will not
                    // restore this cell.
                    grid.CanChange = false;
                    break;
                }

            }
        }
    }

    public Grid GetEmptyGrid()
    {
        List<Grid> ValidGrids = new List<Grid>();

        foreach(Grid grid in m_grids)
        {
            if(grid.IsValid)
            {
                ValidGrids.Add(grid);
            }
            
        }

        // The integer overload of Random.Range excludes the upper bound, so every walkable cell is
        // equally likely.
        int pos = UnityEngine.Random.Range(0, ValidGrids.Count);

        return ValidGrids[pos];
    }

    public Grid GetGridByPoint(Vector3 point)
    {
        foreach (Grid grid in m_grids)
        {
            // Borders count here, so a point on a shared edge returns the first cell in row-major
            // order, which has the lower index.
            if (grid.IsContains(point,true))
            {
                return grid;
            }
        }

        return null;
    }
    
    public Grid this[int x, int y]
    {
        get
        {
            // Out-of-range indices return null instead of throwing, so neighbour scans can probe
            // past the edges.
            if (x > -1 && x < m_row && y > -1 && y < m_col)
            {
                return m_grids[x, y];
            }

            return null;
        }
    }

	//检查每个格点是否落在楼里面，落在则置为非法类型,相对于主城而言
    public void CheckUnableGrid(float lineHeight,float offsetHeight)
    {
        foreach (Grid grid in m_grids)
        {
            // Cells already blocked are skipped, so this pass can only block cells and never frees
            // them.
            if(grid.IsValid)
            {
                Vector3 beginRay = grid.CenterV3;
                // The ray starts at height 50 and travels 60 units down, so surfaces between 50
                // and -10 are hit. On a miss, or a hit on any other layer, the cell is left
                // unchanged.
                beginRay.y = 50;
                RaycastHit info;
                if (Physics.Raycast(beginRay, -Vector3.up, out info, 60f))
                {
					//可以走的区域
                    if (info.collider.gameObject.layer == LayerMask.NameToLayer("AbleWalk"))
                    {
                        grid.IsValid = true;
                    }
					//不能走的区域
                    else if (info.collider.gameObject.layer == LayerMask.NameToLayer("UnableWalk"))
                    {
                        grid.IsValid = false;
                        grid.CanChange = false;
                    }
                    else if (info.collider.gameObject.layer == LayerMask.NameToLayer("Default"))
                    {
						//判断可行走的高度(高出可走的高度)
                        if (info.point.y - lineHeight >= offsetHeight)
                        {
                            grid.IsValid = false;
                            grid.CanChange = false;
                        }

                    }
                    else if(info.collider.gameObject.layer == LayerMask.NameToLayer("Lake"))
                    {
                        grid.IsValid = false;
                        grid.CanChange = false;
                    }
                }
            }
        }
    }
}
