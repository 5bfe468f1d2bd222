using UnityEngine;

/// <summary>
/// 字体的一些Effect
/// </summary>
public class labelChange : MonoBehaviour
{
    public UILabel label;
    public float distanceX;
    public float distanceY;


    // Use this for initialization
    void Start()
    {
        // Sets the label's shadow/outline offset once at start.
        label.effectDistance = new Vector2(distanceX, distanceY);
    }
}
