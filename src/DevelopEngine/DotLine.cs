/*
 * Draws a straight line on the ground while the left mouse button is held, snapped to the world X
 * or Z axis. On the first frame of a press, it creates a new "Line" object with a two-point
 * LineRenderer and spawns EffectPrefab at the start point. On each held frame, it raycasts the
 * mouse into the scene, snaps the end point and moves the effect there. On release, it forgets the
 * line and destroys the effect.
 */
using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 绘制曲线
    /// </summary>
    public class DotLine : MonoBehaviour
    {
        private Vector3 m_startPos;
        public Vector3 m_mousePos;
        public Vector3 m_lastTargetPos;
        public Vector3 m_targetPos;
        private Vector3 m_breakPos;
        /// <summary>
        /// Marks the first frame of a press, so the setup runs once per press.
        /// </summary>
        public bool m_isPress;     //鼠标左键是否按下

        public bool CompleteLine = true;        //判断曲线绘制是否完成
        public Material m_mat;
        public LineRenderer m_line;
        public GameObject EffectPrefab;   //特效
        public GameObject m_effect;
        /// <summary>
        /// 0 when not drawing, 1 when the line runs along X, 2 when it runs along Z.
        /// </summary>
        public int m_lineState;


        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButton(0))
            {
                m_mousePos = Input.mousePosition;
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(m_mousePos);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    // If the ray hits nothing, m_targetPos keeps its last value, so the line end
                    // stays put.
                    m_targetPos = hit.point;
                }

                if (!m_isPress)
                {
                    // Uses the current hit as the start point, so the line begins where the press
                    // landed.
                    m_startPos = m_targetPos;
                    m_lastTargetPos = m_startPos;
                    m_isPress = true;
                    CompleteLine = false;

                    GameObject gameObject = new GameObject("Line");
                    m_line = gameObject.AddComponent<LineRenderer>();
                    m_line.material = m_mat;

                    m_line.SetVertexCount(2);
                    m_line.SetWidth(1f, 1f);

                    m_effect = Instantiate(EffectPrefab, m_startPos, Quaternion.identity) as GameObject;
                }

                if (m_line != null)
                {
                    m_line.SetPosition(0, m_startPos);
                    // Whichever axis has the larger offset wins. From a start of (0,0,0) with a
                    // hit at (5,0,2), 5 > 2, so the end becomes (5,0,0) and the state is 1.
                    if (Mathf.Abs(m_targetPos.x - m_startPos.x) > Mathf.Abs(m_targetPos.z - m_startPos.z))
                    {
                        m_targetPos.z = m_startPos.z;
                        m_lineState = 1;
                    }
                    else
                    {
                        m_targetPos.x = m_startPos.x;
                        m_lineState = 2;
                    }
                    m_line.SetPosition(1, m_targetPos);
                }

                if (m_effect != null)
                {
                    m_effect.transform.position = m_targetPos;
                }
            }
            else
            {
                m_lineState = 0;
                // Dropping the reference leaves the drawn line object in the scene; the next press
                // creates a new one.
                m_line = null;
                m_isPress = false;
                if (m_effect != null)
                {
                    Destroy(m_effect);
                    m_effect = null;
                }
            }
        }

        private void OnPostRender()
        {

        }
    }
}
