/*
 * Prepares a thrown projectile and removes it on contact. Stabfly records direction, speed and
 * camp, faces along the direction and makes the collider a trigger. OnTriggerEnter ignores the
 * Lake layer and other Stab objects. Any other contact clears the shot state and destroys the
 * object after 0.2 s.
 */
using UnityEngine;
using DevelopEngine;

public class Stab : MonoBehaviour
{

    private float m_flyTime = 5.0f;
    private Vector3 m_dir;
    private float m_speed;
    private bool m_isShot;
    private float m_deltaTime;
    private GameObject m_shotEffect;
    private GameObject m_CollisionEffect;
    private ECAMP m_camp;

    public Stab()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //飞行
    public void Stabfly(Vector3 dir, float speed, int camp)
    {
        m_dir = dir;
        m_speed = speed;
        m_isShot = true;
        // The camp arrives as an int and is cast directly to ECAMP.
        m_camp = (ECAMP)camp;

        // Looking at a point one direction-length ahead aligns the forward axis with m_dir.
        transform.LookAt(transform.position + m_dir);

        collider.isTrigger = true;
    }

    //失败条件
    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.layer == LayerMask.NameToLayer("Lake"))
        {
            return;
        }

        if (obj.GetComponent<Stab>() != null)
        {
            return;
        }

        DestoryStab(); 
    }

    //销毁矛
    private void DestoryStab()
    {
        m_isShot = false;
        m_deltaTime = 0;
        // Destruction is delayed 0.2 s. In the meantime the shot flag is already false.
        Destroy(gameObject, 0.2f);
    }
} // class
