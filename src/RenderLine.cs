/*
 * Wraps a two-point Unity LineRenderer and mirrors its endpoints in StartPos and EndPos for
 * geometry checks. CreateLine builds the GameObject and its renderer, and the setters move the
 * rendered points while forcing them to LINE_HEIGHT. ModifyLine snaps the end so the line runs
 * along x or z, the layout the Line class's intersection code relies on. ToLine copies the
 * endpoints and camp into a plain Line.
 */
using UnityEngine;

public class RenderLine : MonoBehaviour
{
    /// <summary>
    /// Shared counter that gives each created GameObject a distinct name.
    /// </summary>
    public static int lineId = 0;
    public LineRenderer m_lineRender;
    public Vector3 StartPos;
    public Vector3 EndPos;
    public ECAMP m_camp = ECAMP.ECAMP_GREEN;

    public const float MIN_LINE_LENGHT = 1f;

    public Line ToLine()
    {
        // The object initializer bypasses Line's constructor, so the endpoints keep their current
        // y.
        return new Line(){ StartPos = this.StartPos, EndPos= this.EndPos,m_camp = this.m_camp};
    }

    public void ModifyLine(Vector3 end)
    {
        end.y = Line.LINE_HEIGHT;
        EndPos = end;
        // The end snaps to the dominant axis. With start (0,·,0) and end (5,·,2), |dx| 5 is
        // greater than |dz| 2, so z is set to 0 and the end becomes (5,0.5,0).
        if (Mathf.Abs(StartPos.x - EndPos.x) > Mathf.Abs(StartPos.z - EndPos.z))
        {
            end.z = StartPos.z;
        }
        else
        {
            end.x = StartPos.x;
        }
        EndPos = end;
        m_lineRender.SetPosition(1, EndPos);
    }

    public void SetEndPos(Vector3 end)
    {
        end.y = Line.LINE_HEIGHT;
        EndPos = end;
        m_lineRender.SetPosition(1, end);
    }

    public void SetStartPos(Vector3 start)
    {
        start.y = Line.LINE_HEIGHT;
        StartPos = start;
        m_lineRender.SetPosition(0, start);
    }

    public void SetMaterial(Material mat)
    {
        m_lineRender.material = mat;
    }

    public float GetLength()
    {
        return Mathf.Sqrt(this.GetMagnitude());
    }

    public float GetMagnitude()
    {
        return (StartPos.x - EndPos.x) * (StartPos.x - EndPos.x) + (StartPos.z - EndPos.z) * (StartPos.z - EndPos.z);
    }

    public bool IsValidLine()
    {
        // Returns true when the line is parallel to x or to z within FLOAT_OFFSET.
        if (Line.IsFloatEqual(StartPos.x,EndPos.x) || Line.IsFloatEqual(StartPos.z,EndPos.z))
        {
            return true;
        }
        return false;
    }

    public static RenderLine CreateLine(Vector3 startPos, Vector3 endPos,float width, Transform parent = null)
    {
        string name = "Line_";

        GameObject lineObject = new GameObject(name + (lineId++).ToString());

        RenderLine line = lineObject.AddComponent<RenderLine>();

        line.m_lineRender = lineObject.AddComponent<LineRenderer>();

        line.m_lineRender.SetVertexCount(2);

        line.m_lineRender.SetWidth(width, width);

        // The endpoints are used as given; their y is not set to LINE_HEIGHT here.
        line.m_lineRender.SetPosition(0, startPos);

        line.m_lineRender.SetPosition(1, endPos);

        line.StartPos = startPos;

        line.EndPos = endPos;

        if (parent != null)
        {
            lineObject.transform.parent = parent;
        }

        return line;
    }

}
