/*
 * Keeps a graphics quality level and applies levels to Unity's QualitySettings.
 */
using DevelopEngine;
using UnityEngine;

/// <summary>
/// 图形质量
/// </summary>
public class GraphicsQuality : MonoSingleton<GraphicsQuality> {
    public const int GraphicsQuality_Good = 3, GraphicsQuality_Beautiful = 4, GraphicsQuality_Fantastic = 5;
    /// <summary>
    /// 图形质量
    /// </summary>
    private int graphicsQualityLevel = GraphicsQuality_Good;

    public int GraphicsQualityLevel {
        get {
            return graphicsQualityLevel;
        }
        set {
            // Out-of-range values fall back to 3: 1 or 6 become 3, while 2 to 5 are kept.
            if (value < 2 || value > GraphicsQuality_Fantastic) {
                graphicsQualityLevel = GraphicsQuality_Good;
            }
            else {
                graphicsQualityLevel = value;
            }
        }
    }

    public void SetGraphicsQuality(int level) {
        // Writes the field directly and skips the property's range check; Unity then applies the
        // level with expensive changes allowed.
        this.graphicsQualityLevel = level;
        QualitySettings.SetQualityLevel(level, true);

    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
