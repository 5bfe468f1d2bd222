/*
 * Physics checks for players around this object's position. The radius overload returns colliders
 * on the Player or OtherPlayer layers, or null rather than an empty array when there are none. The
 * camp overload picks the local main controller and the Player layer when the camp matches the
 * main controller's camp, and otherwise the other controller and the OtherPlayer layer. It then
 * requires a collider of that layer within the radius and the chosen target inside the angle cone.
 */
using UnityEngine;
using DevelopEngine;

public class RangeDetection : MonoBehaviour
{
    protected float m_angle;
    protected Transform m_target;

    public RangeDetection() { }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public Collider[] IsTargetDetected(float radius)
    {
        int defaultLayer = LayerMask.NameToLayer("Player");
		int otherlayer = LayerMask.NameToLayer("OtherPlayer");
        // The two layer bits are combined into a single mask.
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius, 1 << defaultLayer | 1 << otherlayer);

        if (colliders.Length == 0)
        {
            return null;
        }

        return colliders;
    }

    public bool IsTargetDetected(float rangeAngle, float radius, ECAMP camp)
    {
        int layer = LayerMask.NameToLayer("Default");

        if (FighterManager.CurrFighter == null)
        {
            return false;
        }

        if (camp == FighterManager.CurrFighter.MainCtl.Camp)
        {
            layer = LayerMask.NameToLayer("Player");
            m_target = FighterManager.CurrFighter.MainCtl.transform;
        }
        else
        {
            layer = LayerMask.NameToLayer("OtherPlayer");
            m_target = FighterManager.CurrFighter.OtherCtl.transform;
        }
		
        // The sphere test only shows that some collider on the layer is in range. The angle test
        // then uses the chosen controller's position.
        if(Physics.CheckSphere(transform.position, radius, (1 << layer)))
        {
            Vector3 direction = m_target.position - transform.position;
            float angle = Vector3.Angle(transform.forward, direction);

            // Vector3.Angle returns 0 to 180, so for a positive range only the upper bound
            // matters. A range of 90 accepts targets within 45 degrees of forward, and 360 accepts
            // every direction.
            if ( -rangeAngle / 2.0f < angle && angle <= rangeAngle / 2.0f )
            {
                return true;
            }                    
        }

        return false;
    }
} // class
