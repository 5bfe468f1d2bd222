/*
 * An empty MonoBehaviour whose constructor, Start and Update do nothing.
 */
using UnityEngine;
using DevelopEngine;

public class PetAttrManager : MonoBehaviour 
{
	
    public PetAttrManager()
	{
	}

	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		
	}

}
