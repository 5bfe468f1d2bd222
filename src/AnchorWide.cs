/*
 * Stores wide, middle and narrow positions and a screen type; Start and Update are empty.
 */
using UnityEngine;

public class AnchorWide : MonoBehaviour 
{
    public Vector3 wideLocalPos;
    public Vector3 middleLocalPos;
    public Vector3 narrowPos;

    EiphoneScreenType screenType;

    void Start()
    {

    }

    void Update()
    {

    }
}
