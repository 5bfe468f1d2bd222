/*
 * Swaps the target renderer between its own material and a half-transparent textured copy;
 * SetTranparent relies on Start having built that copy first.
 */
using UnityEngine;

public class Transparent : MonoBehaviour
{
    public Renderer Target;

    Material ownMaterial;
    Material newMaterial;
    Shader transparentShader;
    
	void Start ()
    {
        transparentShader = Shader.Find("Transparent/Diffuse");

        // Kept so SetTranparent(false) can restore it.
        ownMaterial = Target.material;
        newMaterial = new Material(transparentShader);
        newMaterial.mainTexture = ownMaterial.mainTexture;
        // Alpha 0.5 gives half transparency, and the white tint leaves the texture colours
        // unchanged.
        newMaterial.color = new Color(1, 1, 1, 0.5f);
    }
	
	void Update ()
    {
		
	}

    public void SetTranparent(bool isTransparent)
    {
        if (isTransparent)
        {
            Target.material = newMaterial;
        }
        else
        {
            Target.material = ownMaterial;
        }
    }
}
