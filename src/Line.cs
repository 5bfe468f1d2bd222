/*
 * Models a segment on the XZ plane at the fixed height LINE_HEIGHT, with helpers that work for
 * axis-parallel segments. Coordinates are compared within FLOAT_OFFSET, and lengths and distances
 * ignore y. The intersection and distance methods branch on whether the segment runs along z
 * (equal x) and treat any other segment as running along x, so results hold only for axis-parallel
 * input. The static helpers compare and intersect pairs of lines without depending on instance
 * state.
 */
using UnityEngine;

public class Line
{
    /// <summary>
    /// Every constructor and setter forces y to this value, so all segments lie in one horizontal
    /// plane.
    /// </summary>
    public static float LINE_HEIGHT = 0.5f;
    /// <summary>
    /// Tolerance for coordinate equality; values closer than 0.0002 count as the same.
    /// </summary>
    public const float FLOAT_OFFSET = 0.0002f; 
    public Vector3 StartPos;
    public Vector3 EndPos;
    public ECAMP m_camp = ECAMP.ECAMP_GREEN;

    public Line()
    {

    }

    public Line(Vector3 start, Vector3 end)
    {
        start.y = LINE_HEIGHT;
        end.y = LINE_HEIGHT;
        StartPos = start;
        EndPos = end;
    }

    public void SetEndPos(Vector3 end)
    {
        end.y = LINE_HEIGHT;
        EndPos = end;
    }

    public void SetStartPos(Vector3 start)
    {
        start.y = LINE_HEIGHT;
        StartPos = start;
    }

    public static bool IsPointEqual(Vector3 point1, Vector3 point2)
    {
        if (IsFloatEqual(point1.x,point2.x) && IsFloatEqual(point1.z,point2.z))
        {
            return true;
        }

        return false;
    }

    public float GetLength()
    {
        return Mathf.Sqrt(this.GetMagnitude());
    }

    /// <summary>
    /// Returns the squared XZ length, which avoids a square root when only comparing lengths.
    /// </summary>
    public float GetMagnitude()
    {
      return (StartPos.x - EndPos.x) * (StartPos.x - EndPos.x) + (StartPos.z - EndPos.z) * (StartPos.z - EndPos.z);
    }

    public static float GetMagnitude(Vector3 pt1,Vector3 pt2)
    {
      return (pt1.x - pt2.x) * (pt1.x - pt2.x) + (pt1.z - pt2.z) * (pt1.z - pt2.z);
    }

    public static bool IsFloatEqual(float a, float b)
    {
        if (Mathf.Abs(a - b) < FLOAT_OFFSET)
        {
            return true;
        }

        return false;
    }

    public static bool IsVecttorXZEqual(Vector3 a, Vector3 b)
    {
        if (IsFloatEqual(a.x, b.x) && IsFloatEqual(a.z, b.z))
        {
            return true;
        }

        return false;
    }

	//线相等
    public static bool IsLineEqual(Line a, Line b)
    {
        // Both directions count, so segment A→B equals segment B→A.
        if (IsVecttorXZEqual(a.StartPos, b.StartPos) && IsVecttorXZEqual(a.EndPos, b.EndPos))
        {
            return true;
        }
       else if(IsVecttorXZEqual(a.StartPos,b.EndPos) && IsVecttorXZEqual(a.EndPos,b.StartPos))
        {
            return true;
        }

        return false;
    }

    public static bool IsLineEqualBig(Line a, Line b)
    {
        if (IsVecttorXZEqual(a.StartPos, b.StartPos) && IsVecttorXZEqual(a.EndPos, b.EndPos))
        {
            return true;
        }
        else if (IsVecttorXZEqual(a.StartPos, b.EndPos) && IsVecttorXZEqual(a.EndPos, b.StartPos))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This test expects line1 and line2 to be perpendicular. If line1 has constant x, line2 is
    /// taken to run along x; otherwise line1 runs along x and line2 along z. crossPoint.y stays 0.
    /// </summary>
    public static bool IsCross(Line line1,Line line2,out Vector3 crossPoint,bool containVertex = false)
    {
        crossPoint = Vector3.zero;

        if (containVertex)
        {
            if (IsFloatEqual(line1.StartPos.x, line1.EndPos.x))
            {
                // A sign product of zero or less means the value lies between the two endpoints.
                // For example, take line1 from (2,0) to (2,4) and line2 from (0,1) to (5,1),
                // written as (x,z). Then (2-0)*(2-5) = -6 and (1-0)*(1-4) = -3, so the lines cross
                // at (2,1). Zero means an endpoint touches the other line.
                if ((line1.StartPos.x - line2.StartPos.x) * (line1.StartPos.x - line2.EndPos.x) <= 0 && (line2.StartPos.z - line1.StartPos.z) * (line2.StartPos.z - line1.EndPos.z) <= 0)
                {
                    crossPoint.x = line1.StartPos.x;

                    crossPoint.z = line2.StartPos.z;

                    return true;
                }
            }
            else if ((line2.StartPos.x - line1.StartPos.x) * (line2.StartPos.x - line1.EndPos.x) <= 0 && (line1.StartPos.z - line2.StartPos.z) * (line1.StartPos.z - line2.EndPos.z) <= 0)
            {
                crossPoint.x = line2.StartPos.x;

                crossPoint.z = line1.StartPos.z;

                return true;
            }
        }
        else
        {
            if (IsFloatEqual(line1.StartPos.x, line1.EndPos.x))
            {
                // The strict < 0 test rejects contacts that fall exactly on an endpoint,
                // T-junctions included.
                if ((line1.StartPos.x - line2.StartPos.x) * (line1.StartPos.x - line2.EndPos.x) < 0 && (line2.StartPos.z - line1.StartPos.z) * (line2.StartPos.z - line1.EndPos.z) < 0)
                {
                    crossPoint.x = line1.StartPos.x;

                    crossPoint.z = line2.StartPos.z;

                    return true;
                }
            }
            else if ((line2.StartPos.x - line1.StartPos.x) * (line2.StartPos.x - line1.EndPos.x) < 0 && (line1.StartPos.z - line2.StartPos.z) * (line1.StartPos.z - line2.EndPos.z) < 0)
            {
                crossPoint.x = line2.StartPos.x;

                crossPoint.z = line1.StartPos.z;

                return true;
            }
        }

        return false;
       
    }

    public float DistanceLine(Vector3 point, out Vector3 outposition)
    {
        outposition = Vector3.zero;
        float minDis = float.MaxValue;
        float tempDisBegin = float.MaxValue;
        float tempDisEnd = float.MaxValue;

        // A point on either endpoint returns distance 0 and the point itself.
        if (IsPointEqual(point, StartPos) || IsPointEqual(point, EndPos))
        {
            outposition = point;
            return 0f;
        }

        if (IsFloatEqual(StartPos.x, EndPos.x))
        {
            // When the point's z lies within the segment's z span, the distance is perpendicular:
            // for the segment x=2 with z from 0 to 4, the point (5,·,1) gives 3 at (2,y,1).
            if ((point.z - StartPos.z) * (point.z - EndPos.z) <= 0)
            {
                minDis = Mathf.Abs(point.x - StartPos.x);

                outposition.x = StartPos.x;

                outposition.z = point.z;

                outposition.y = point.y;
            }
            else
            {
                // Otherwise the nearest endpoint wins. Vector3.Distance includes the height
                // difference, unlike the perpendicular case.
                tempDisBegin = Vector3.Distance(point, StartPos);

                tempDisEnd = Vector3.Distance(point, EndPos);

                minDis = tempDisBegin < tempDisEnd ? tempDisBegin : tempDisEnd;

                outposition = tempDisBegin < tempDisEnd ? StartPos : EndPos;
            }

        }
        else
        {
            if ((point.x - StartPos.x) * (point.x - EndPos.x) <= 0)
            {
                minDis = Mathf.Abs(point.z - StartPos.z);

                outposition.x = point.x;

                outposition.z = StartPos.z;

                outposition.y = point.y;
            }
            else
            {
                tempDisBegin = Vector3.Distance(point, StartPos);

                tempDisEnd = Vector3.Distance(point, EndPos);

                minDis = tempDisBegin < tempDisEnd ? tempDisBegin : tempDisEnd;

                outposition = tempDisBegin < tempDisEnd ? StartPos : EndPos;
            }
        }

        return minDis;
    }

    public float DistanceLine(Vector3 point)
    {
        // Unlike the other overload, a point beyond both ends returns float.MaxValue instead of
        // the distance to an endpoint.
        float minDis = float.MaxValue;

           if (IsFloatEqual(StartPos.x, EndPos.x))
            {
                if ((point.z - StartPos.z) * (point.z - EndPos.z) <= 0)
                {
                    minDis = Mathf.Abs(point.x - StartPos.x);
                }
            }
            else
            {
                if ((point.x - StartPos.x) * (point.x - EndPos.x) <= 0)
                {
                    minDis = Mathf.Abs(point.z - StartPos.z);
                }
            }

        return minDis;
    }
}
