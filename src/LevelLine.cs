/*
 * Marks a line segment for level editing as a GameObject with "start" and "end" child transforms.
 * The segment is drawn in the scene view in its camp's colour. The two static factories build that
 * hierarchy, and the segment's start point is what GetBuildingInfo exports.
 */
using UnityEngine;

public class LevelLine : MonoBehaviour {
    /// <summary>
    /// 唯一标识0
    /// </summary>
    public static int LineIndex = 0;

    /// <summary>
    /// 起点
    /// </summary>
    public Transform StartPos = null;

    /// <summary>
    /// 终点
    /// </summary>
    public Transform EndPos = null;

    /// <summary>
    /// 阵营
    /// </summary>
    public ECAMP m_camp = ECAMP.ECAMP_GREEN;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Both ends start at the same point, giving a zero-length line until one of them is moved.
    /// </summary>
    public static LevelLine CreateLevelLine(Vector3 position)
    {
        // The static counter is shared by both overloads and never reset, so names stay distinct
        // within a session.
        GameObject obj = new GameObject("LevelLine_" + LineIndex++);
        LevelLine line = obj.AddComponent<LevelLine>();
        GameObject start = new GameObject("start");
        start.transform.position = position;
        line.StartPos = start.transform;
        // Setting the parent keeps the world position already assigned.
        line.StartPos.parent = obj.transform;

        GameObject endt = new GameObject("end");
        endt.transform.position = position;
        line.EndPos = endt.transform;
        line.EndPos.parent = obj.transform;

        return line;
    }

    public static LevelLine CreateLevelLine(Vector3 startPoint, Vector3 endPoint)
    {
        GameObject obj = new GameObject("LevelLine_" + LineIndex++);
        LevelLine line = obj.AddComponent<LevelLine>();
        GameObject start = new GameObject("start");
        start.transform.position = startPoint;
        line.StartPos = start.transform;
        line.StartPos.parent = obj.transform;

        GameObject endt = new GameObject("end");
        endt.transform.position = endPoint;
        line.EndPos = endt.transform;
        line.EndPos.parent = obj.transform;

        return line;
    }

    void OnDrawGizmos()
    {
        if(this.StartPos == null || this.EndPos == null)
        {
            return;
        }
        // Any camp other than these three leaves Gizmos.color as it was.
        if(m_camp == ECAMP.ECAMP_GREEN)
        {
            Gizmos.color = Color.yellow;
        }
        else if(m_camp == ECAMP.ECAMP_RED)
        {
            Gizmos.color = Color.red;
        }
        else if(m_camp == ECAMP.ECAMP_BLUE)
        {
            Gizmos.color = Color.blue;
        }
        // A sphere marks the start and a cube marks the end, so the direction is visible.
        Gizmos.DrawSphere(StartPos.position, 0.5f);

        Gizmos.DrawCube(EndPos.position, new Vector3(0.5f, 0.5f, 0.5f));

        Gizmos.DrawLine(StartPos.position, EndPos.position);
    }
}
