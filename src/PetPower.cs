/*
 * Defines six power levels and a pip component that turns its level into the value from 1 to 6
 * that PetInGame.SetPower compares against.
 */
using UnityEngine;

public enum EPowerType
{
	one,two,three,four,five,six
}

public class PowerInPet : MonoBehaviour
{
	public EPowerType powerType;
	public int powerValue;
	

	// Use this for initialization
	void Start () 
	{
		// Start runs only once the object is first active, so until then powerValue keeps its
		// inspector value.
		switch (powerType) {
		case EPowerType.one:
			powerValue = 1;
			break;
		case EPowerType.two:
			powerValue = 2;
			break;
		case EPowerType.three:
			powerValue = 3;
			break;
		case EPowerType.four:
			powerValue = 4;
			break;
		case EPowerType.five:
			powerValue = 5;
			break;
		case EPowerType.six:
			powerValue = 6;
			break;

		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
