/*
 * Models a territory as a polygon in the x-z plane, held both as a vertex list and as an edge
 * list; ShapePointToShapeLine and ShapeLineToShape rebuild one from the other, and the setters do
 * not keep them in step. IsInShape, GetShapeArea and GetPointNearLine read the vertices, while the
 * border, nearest-edge and colouring methods read the edges. CalShape cuts a shape with an open
 * path whose two ends lie on its border and returns the two resulting vertex lists as shapes,
 * ordered by area. ShowShape borrows one render line per edge from
 * FighterManager.CurrFighter.LineManager, and Clear hands them back.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shape
{

    /// <summary>
    /// Vertices in order; only x and z take part in the geometry. Lists built by ShapeLineToShape
    /// or CalShape repeat the first point at the end.
    /// </summary>
    private List<Vector3> m_shape = new List<Vector3>();
    /// <summary>
    /// Edges; ShapePointToShapeLine makes one per consecutive vertex pair, so the ring closes only
    /// when the vertex list repeats its first point.
    /// </summary>
    private List<Line> m_shapeLine = new List<Line>();
    /// <summary>
    /// Render lines currently borrowed from the fighter's LineManager; Clear returns them to it.
    /// </summary>
    private List<RenderLine> m_renderLine = new List<RenderLine>();


    /// <summary>
    /// Setting replaces the list reference only; the vertex list is not rebuilt, so call
    /// ShapeLineToShape if the vertices must follow.
    /// </summary>
    public List<Line> CurrShapeLine
    {
        get { return m_shapeLine; }
        set{m_shapeLine = value;}
    }

    public List<Vector3> CurrShape
    {
        get { return m_shape; }
        set{ m_shape = value;}
    }

    //判断点是否在边上
    public bool IsOnBorders(Vector3 pt,out Vector3 crossPoint)
    {
        // Stops at the first edge within Line.FLOAT_OFFSET, leaving crossPoint as that edge's
        // nearest point; if none qualifies crossPoint is reset to pt itself.
        crossPoint = Vector3.zero;
        foreach (Line item in m_shapeLine)
        {
		if (item.DistanceLine(pt,out crossPoint) <= Line.FLOAT_OFFSET)
			return true;
	}
        crossPoint = pt;
        return false;
    }

    public bool IsNearLine(Vector3 pt,out Vector3 crossPoint)
    {
        // Same search as IsOnBorders with a looser tolerance of 0.2; on failure crossPoint keeps
        // whatever the last edge test wrote, or zero when there are no edges.
        crossPoint = Vector3.zero;
        foreach(Line line in m_shapeLine)
        {
		if (line.DistanceLine(pt, out crossPoint) <= 0.2f)
			return true;
	}
        return false;
    }

    /// <summary>
    /// Scans every edge for the smallest distance and returns that edge's nearest point; with no
    /// edges pt comes back unchanged.
    /// </summary>
    public Vector3 GetNearLine(Vector3 pt)
    {
        Vector3 nearPt = pt;
        Vector3 crossPt = Vector3.zero;
        float min = float.MaxValue;
        float dis = 0;
        foreach(Line item in m_shapeLine)
        {
            dis = item.DistanceLine(pt, out crossPt);
            // A distance of 0 or less means pt lies on this edge, so no later edge can be closer
            // and the scan stops.
            if (dis < min) { min = dis; if (min <= 0) { nearPt = crossPt; break; }nearPt = crossPt; }
        }
        return nearPt;
    }

    /// <summary>
    /// Finds the nearest edge point as GetNearLine does, then returns the first of four probes 0.2
    /// away (+x, -x, +z, -z) that falls outside the polygon; if all four are inside, the edge point
    /// itself is returned.
    /// </summary>
    public Vector3 GetNearShape(Vector3 pt)
    {
		Vector3 nearPt = pt;
		Vector3 crossPt = Vector3.zero;
		float min = float.MaxValue;
		float dis = 0;
		foreach(Line item in m_shapeLine)
		{
		    dis = item.DistanceLine(pt, out crossPt);
		    if (dis < min) { min = dis; if (min <= 0) { nearPt = crossPt; break; }nearPt = crossPt; }
		}
        // For an edge point at x 0 on the left side of a square spanning x 0 to 10, the +x probe
        // at 0.2 is inside, so the -x probe at -0.2 is returned.
        Vector3 p = nearPt;
        p.x += 0.2f;
        if (IsInShape(p) == false)
            return p;

        p = nearPt;
        p.x -= 0.2f;
        if (IsInShape(p) == false)
            return p;


        p = nearPt;
        p.z += 0.2f;
        if (IsInShape(p) == false)
            return p;


        p = nearPt;
        p.z -= 0.2f;
        if (IsInShape(p) == false)
            return p;
        return nearPt;
    }
     //判断点是否在领地中
    public bool IsInShape(Vector3 pt)
    {
        List<Vector3> vecs = m_shape;
		// j trails i, so each pass tests edge (j, i), beginning with the closing edge from the
		// last vertex back to the first.
		int i; int j = vecs.Count - 1; 
		bool oddNodes = false;
		for (i = 0; i < vecs.Count; i++)
		{
			// Even-odd ray test: an edge counts when it straddles pt.z with one end strictly below
			// and the other at or above, so a vertex shared by two edges is counted once, and the
			// x where it meets pt.z lies left of pt.x. Straddling guarantees distinct z values, so
			// the division never hits zero, and the zero-length edge from a repeated closing
			// vertex never counts.
			if ((vecs[i].z < pt.z && vecs[j].z >= pt.z
				   || vecs[j].z < pt.z && vecs[i].z >= pt.z)
				  && (vecs[i].x + (pt.z - vecs[i].z) / (vecs[j].z - vecs[i].z) * (vecs[j].x - vecs[i].x) < pt.x)) {
				// For the square x 0..10, z 0..10 and pt (5, 5), only the left edge crosses at x 0
				// < 5, giving one toggle and true; a point on an edge may land on either side.
				oddNodes = !oddNodes;
			}
			j = i;
		}
		return oddNodes;
    }


    /// <summary>
    /// Draws a random point inside the vertex bounding box; needs at least one vertex and uses the
    /// first vertex's y for the result.
    /// </summary>
    public Vector3 GetPointNearLine()
    {
        float maxX = m_shape[0].x;
        float maxY = m_shape[0].z;
        float minX = m_shape[0].x;
        float minY = m_shape[0].z;
        // Both loops stop before the last vertex, which in a closed list repeats the first; with
        // one vertex they do nothing and the box is that point.
        for (int i = 0; i < m_shape.Count - 1; i++)
        {
            if (minX > m_shape[i].x) minX = m_shape[i].x;
            if (minY > m_shape[i].z) minY = m_shape[i].z;
        }

        for (int i = 0; i < m_shape.Count - 1; i++)
        {
            if (maxX < m_shape[i].x) maxX = m_shape[i].x;
            if (maxY < m_shape[i].z) maxY = m_shape[i].z;
        }
        float X = UnityEngine.Random.Range(maxX, minX);
        float Y = UnityEngine.Random.Range(maxY, minY);

        Vector3 pt = new Vector3(X, m_shape[0].y, Y);

        // If the first draw misses the polygon, one more draw is made from a narrower box and
        // returned whatever it gives.
        if (!IsInShape(pt))
        {
            // The offsets are zero or negative, so each side moves inward by a quarter of the
            // span: x from 0 to 8 gives -2, and the range becomes 2 to 6.
            float offsetX = (minX - maxX) / 4;
            float offsetY = (minY - maxY) / 4;

            minX -= offsetX;
            maxX += offsetX;

            minY -= offsetY;
            maxY += offsetY;

            X = UnityEngine.Random.Range(maxX, minX);
            Y = UnityEngine.Random.Range(maxY, minY);
            pt = new Vector3(X, m_shape[0].y, Y);
        }
        return pt;
    }

    //用叉乘算出领地边界围成的面积
    public float GetShapeArea()
    {
        List<Vector3> vecs = m_shape;
        float val = 0;                  
        // Shoelace sum with k trailing j; the repeated closing vertex adds zero and an empty list
        // gives 0.
        int j = 0; int k = vecs.Count - 1;
        while (j < vecs.Count)
        {
    	    val += vecs[j].x * vecs[k].z - vecs[k].x * vecs[j].z;
    	    k = j++;
    	}
        // Square (0,0), (4,0), (4,4), (0,4): the terms are 0, 0, -16 and -16, so -32 halves to -16
        // and Abs gives 16 whatever the winding order.
        val = val * 0.5f;
        return Mathf.Abs(val);
    }
    /// <summary>
    ///  判断传值点在当前领地的线上并返回该线坐标的index
    /// </summary>
    public int GetCrossIndex(Vector3 pt)
    {
        // Tests axis-aligned edges only: pt matches when it shares the edge start's x (within
        // tolerance) and its z lies between the ends, since the product is 0 or negative, or the
        // same with x and z swapped. Edge (0,0) to (0,10) and pt (0, 4): (4-0)*(4-10) = -24, so it
        // matches. The first match in list order wins, so a shared vertex returns the earlier
        // edge; -1 means pt is on no edge.
        int index = -1;
        for (int i = 0; i < m_shapeLine.Count; i++)
        {
            if (Line.IsFloatEqual(m_shapeLine[i].StartPos.x, pt.x) && (pt.z - m_shapeLine[i].StartPos.z) * (pt.z - m_shapeLine[i].EndPos.z) <= 0 )
            {
                return i;
            }
            if (Line.IsFloatEqual(m_shapeLine[i].StartPos.z, pt.z) && (pt.x - m_shapeLine[i].StartPos.x) * (pt.x - m_shapeLine[i].EndPos.x) <= 0)
            {
                return i;
            }
        }      
        return index;
    }

    //判断路径是否与领地边界相交,算出交点
    public Line IsLineCross(Line line,out Vector3 crossPoint,bool containVertex = false)
    {
        // Returns the first edge in list order that Line.IsCross reports, with containVertex
        // passed through; when null is returned, crossPoint holds whatever the last test wrote.
        crossPoint = Vector3.zero;
        foreach (Line item in m_shapeLine)
        {
        	if (Line.IsCross(line, item, out crossPoint,containVertex) == true)
        		return item;
        }
        return null;
    }
        
    /// <summary>
    /// The list is copied, so later changes to pts do not alter the shape; edges stay empty until
    /// ShapePointToShapeLine is called.
    /// </summary>
    public static Shape GetShapeByPoint(List<Vector3> pts)
    {
        Shape shape = new Shape();
        shape.CurrShape = new List<Vector3>(pts);
        return shape;
    }

    public void ShapeLineToShape()
    {
        // One vertex per edge start, then the first start again to close the ring; an empty edge
        // list throws at the closing step.
        m_shape.Clear();
        for (int i = 0; i < m_shapeLine.Count;i++)
            m_shape.Add(m_shapeLine[i].StartPos);
        m_shape.Add(m_shapeLine[0].StartPos);
    }


    public void ShapePointToShapeLine()
    {
        // n vertices give n - 1 edges, so [A, B, C, A] yields AB, BC and CA; fewer than two
        // vertices leave the edge list empty.
        m_shapeLine.Clear();
        if (m_shape.Count < 2) return;
        for (int i = 0; i < m_shape.Count - 1; i++)
        {
            Line line = new Line();
            line.StartPos = m_shape[i];
            line.EndPos = m_shape[i + 1];
            m_shapeLine.Add(line);
        }
    }

    public void ShowShape()
    {
        // Returning the previous render lines first keeps repeated calls from piling up lines;
        // each edge then pops a line for its own camp.
        Clear();
        RenderLine renderLine = null;
        for (int i = 0; i < m_shapeLine.Count; i++)
        {
            renderLine = FighterManager.CurrFighter.LineManager.PopLine(m_shapeLine[i].m_camp);
            renderLine.SetStartPos(m_shapeLine[i].StartPos);
            renderLine.SetEndPos(m_shapeLine[i].EndPos);
            m_renderLine.Add(renderLine);
        }
    }

    public void MapColor(Shape target)
    {
        // Each edge takes the camp of every equal edge in target, so with several matches the last
        // one wins; unmatched edges keep their camp.
        foreach (Line line in m_shapeLine)
        {
            foreach(Line line2 in target.CurrShapeLine)
            {
                if (Line.IsLineEqual(line, line2))
                {
                    line.m_camp = line2.m_camp;
                }
            }
        }
    }

    public void MapColor(Shape target,ECAMP camp)
    {
        // Only edges that also appear in target are recoloured.
        foreach (Line line in m_shapeLine)
        {
            foreach (Line line2 in target.CurrShapeLine)
            {
                if (Line.IsLineEqual(line, line2))
                {
                    line.m_camp = camp;
                }
            }
        }
    }

    public void MapColor(Vector3 vertex,ECAMP camp)
    {
        // Recolours every edge that starts or ends at the vertex, which in a closed ring is
        // usually the two edges meeting there.
        foreach (Line line in m_shapeLine)
        {
            if (Line.IsPointEqual(line.StartPos, vertex) || Line.IsPointEqual(line.EndPos, vertex))
            {
                line.m_camp = camp;
            }
        }
    }

    public bool IsNearBreak(Vector3 curr, Vector3 last,out Vector3 nearbreak)
    {
        nearbreak = Vector3.zero;
        Vector3 dir = curr - last;
        bool isNearBreak = false;
        // Only the first edge start within 0.2 of last in the x-z plane is considered.
        foreach (Line line in m_shapeLine)
	{
            if (Mathf.Sqrt( (line.StartPos.x - last.x) * (line.StartPos.x - last.x) + (line.StartPos.z - last.z) * (line.StartPos.z - last.z)) <= 0.2f)
            {
                isNearBreak = true;
                nearbreak = line.StartPos;
                break;
            }
        }
        if (isNearBreak)
        {
            Vector3 nextdir = nearbreak - last;
            // True when the vertex lies ahead along exactly one axis of travel: last (0,0,0) to
            // curr (1,0,0) with the vertex at (0.1,0,0) gives an x product of 0.1 and a z product
            // of 0, so true; a vertex at (-0.1,0,0) gives false.
            if ((dir.x * nextdir.x > 0 && dir.z * nextdir.z == 0) || (dir.x * nextdir.x == 0 && dir.z * nextdir.z > 0))
            {
                return true;
            }
        }
        return false;   
    }

    public bool IsSameCamp(ECAMP camp)
    {
        // Edges of ECAMP_GREEN never break the match, and a shape with no edges returns true.
        foreach(Line line in m_shapeLine)
        {
            if (line.m_camp != camp && line.m_camp != ECAMP.ECAMP_GREEN) return false;
        }
        return true;
    }

    public void Clear()
    {
        // Hands every borrowed line back to the pool; call before discarding a displayed shape.
        for (int i = 0; i < m_renderLine.Count;i++ )
            FighterManager.CurrFighter.LineManager.PushLine(m_renderLine[i]);
        m_renderLine.Clear();
    }


    //判断线段是否与领地平行
    public bool IsParallel(Line line)
    {
        if (m_shapeLine == null) return false;
        foreach (Line shapeline in m_shapeLine)
        {
            float value = float.MaxValue;
            // When both lines keep a constant x, their start z values are compared; in every other
            // case their start x values are compared. A difference of 0.2 or less returns true at
            // the first such edge.
            if (Line.IsFloatEqual(line.StartPos.x, line.EndPos.x) && Line.IsFloatEqual(shapeline.StartPos.x, shapeline.EndPos.x))
            {
                value = Mathf.Abs(shapeline.StartPos.z - line.StartPos.z);
                if (value <= 0.2f) return true;
            }
            else
            {
                value = Mathf.Abs(shapeline.StartPos.x - line.StartPos.x);
                if (value <= 0.2f) return true;
            }
        }
        return false;
    }

    //没有封闭的路径算出新的封闭领地
    public static bool CalShape(List<RenderLine> lines,out Shape smallShape,out Shape bigShape,Shape InShape)
    {
        smallShape = null;
        bigShape = null;  
        int firstCrossIndex = -1, secondCrossIndex = -1;      
        // Both path ends must sit on InShape edges; an empty path or an end on no edge returns
        // false with both outputs null.
        if (lines.Count > 0)
        {
            firstCrossIndex = InShape.GetCrossIndex(lines[0].StartPos);
            secondCrossIndex = InShape.GetCrossIndex(lines[lines.Count - 1].EndPos);
        }
        if (firstCrossIndex == -1 || secondCrossIndex == -1) return false;
        List<Vector3> smallPts = new List<Vector3>();
        List<Vector3> bigPts = new List<Vector3>();
        // Both ends on one edge: the small polygon is the path closed straight back along that
        // edge, and the big one runs the whole InShape ring plus the path.
        if (firstCrossIndex == secondCrossIndex)
        {
            for (int i = 0; i < lines.Count;i++)
            {
                smallPts.Add(lines[i].StartPos);
                if (i == lines.Count - 1)
                {
                    smallPts.Add(lines[i].EndPos);
                }
            }
            smallPts.Add(lines[0].StartPos);
            // The branches pick from the path ends' order along the cut edge and the first
            // segment's direction; each variant either starts at the path end and adds the path
            // forwards, or starts at the path start and adds it reversed.
            if (lines[0].StartPos.z == lines[lines.Count - 1].EndPos.z)
            {
                if (lines[0].StartPos.x > lines[lines.Count - 1].EndPos.x)
                {
                    if(lines[0].EndPos.z > lines[0].StartPos.z)
                    {
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                        // Walks from the crossed edge to the last one and wraps to the one before
                        // it, adding each edge's end, so every ring vertex appears once.
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count;i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < lines.Count;i++)
                        {
                            bigPts.Add(lines[i].StartPos);
                        }
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                    }
                    else
                    {
                        bigPts.Add(lines[0].StartPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = lines.Count - 1; i > -1; i--)
                        {
                            bigPts.Add(lines[i].EndPos);
                        }
                        bigPts.Add(lines[0].StartPos);
                    }
                }
                else
                {
                    if (lines[0].StartPos.z > lines[0].EndPos.z)
                    {
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < lines.Count; i++)
                        {
                            bigPts.Add(lines[i].StartPos);
                        }
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                    }
                    else
                    {
                        bigPts.Add(lines[0].StartPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = lines.Count - 1; i > -1; i--)
                        {
                            bigPts.Add(lines[i].EndPos);
                        }
                        bigPts.Add(lines[0].StartPos);
                    }
                }
            }
            else
            {
                if (lines[0].StartPos.z > lines[lines.Count - 1].EndPos.z)
                {
                    if (lines[0].StartPos.x > lines[0].EndPos.x)
                    {
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < lines.Count; i++)
                        {
                            bigPts.Add(lines[i].StartPos);
                        }
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                    }
                    else
                    {
                         
                        bigPts.Add(lines[0].StartPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = lines.Count - 1; i > -1; i--)
                        {
                            bigPts.Add(lines[i].EndPos);
                        }
                        bigPts.Add(lines[0].StartPos);
                    }
                }
                else
                {
                    if (lines[0].StartPos.x > lines[0].EndPos.x)
                    {
                        bigPts.Add(lines[0].StartPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = lines.Count - 1; i > -1; i--)
                        {
                            bigPts.Add(lines[i].EndPos);
                        }
                        bigPts.Add(lines[0].StartPos);
                    }
                    else
                    {
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                        for (int i = firstCrossIndex; i < InShape.CurrShapeLine.Count; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < firstCrossIndex; i++)
                        {
                            bigPts.Add(InShape.CurrShapeLine[i].EndPos);
                        }
                        for (int i = 0; i < lines.Count; i++)
                        {
                            bigPts.Add(lines[i].StartPos);
                        }
                        bigPts.Add(lines[lines.Count - 1].EndPos);
                    }
                }
            }
        }
        else if (firstCrossIndex < secondCrossIndex)
        {
            //收集路径点
            smallPts.Add(lines[0].StartPos);
            // Ends on different edges: with 4 edges, first 0 and second 2, the small polygon takes
            // the ends of edges 0 and 1, and the big one those of edges 2 and 3, each closed by
            // the path.
            for (int i = firstCrossIndex; i < secondCrossIndex; i++)
            {
                smallPts.Add(InShape.CurrShapeLine[i].EndPos);
            }
            for (int i = lines.Count - 1; i > -1; i--)
            {
                smallPts.Add(lines[i].EndPos);
            }
            smallPts.Add(lines[0].StartPos);
   
            bigPts.Add(lines[lines.Count - 1].EndPos);
            for (int i = secondCrossIndex; i < InShape.CurrShapeLine.Count; i++)
            {
                bigPts.Add(InShape.CurrShapeLine[i].EndPos);
            }
            for (int i = 0; i < firstCrossIndex; i++)
            {
                bigPts.Add(InShape.CurrShapeLine[i].EndPos);
            }
            for (int i = 0; i < lines.Count;i++)
            {
                bigPts.Add(lines[i].StartPos);
            }
            bigPts.Add(lines[lines.Count - 1].EndPos);
        }
        else
        {
            // First index above second, so the small polygon wraps past the last edge to edge 0
            // while the big one takes the edges between the two indices.
            smallPts.Add(lines[0].StartPos);
            for (int i = firstCrossIndex;i < InShape.CurrShapeLine.Count;i++)
            {
                smallPts.Add(InShape.CurrShapeLine[i].EndPos);
            }

            for (int i = 0; i < secondCrossIndex; i++)
            {
                smallPts.Add(InShape.CurrShapeLine[i].EndPos);
            }
            
            for (int i = lines.Count - 1;i >-1;i--)
            {
                smallPts.Add(lines[i].EndPos);
            }
            smallPts.Add(lines[0].StartPos);      

            bigPts.Add(lines[lines.Count - 1].EndPos);
            for (int i = secondCrossIndex; i < firstCrossIndex; i++)
            {
                bigPts.Add(InShape.CurrShapeLine[i].EndPos);
            }
            for (int i = 0; i < lines.Count;i++)
            {
                bigPts.Add(lines[i].StartPos);
            }
            bigPts.Add(lines[lines.Count - 1].EndPos);
        }
        // Results hold vertex lists only; callers run ShapePointToShapeLine to get edges.
        Shape _smallShape = Shape.GetShapeByPoint(smallPts);
        Shape _bigShape = Shape.GetShapeByPoint(bigPts);
        float smallAreaSize = _smallShape.GetShapeArea();
        float bigAreaSize = _bigShape.GetShapeArea();
        // Construction names are not trusted: the areas decide, so smallShape never has the larger
        // area, and equal areas keep the built order.
        if (smallAreaSize > bigAreaSize)
        {
            smallShape = _bigShape;
            bigShape = _smallShape;
        }
        else
        {
            smallShape = _smallShape;
            bigShape = _bigShape;
        }
        return true;
    }
}
