/*
 * Component whose Start and Update callbacks are empty, so it does nothing.
 */
using UnityEngine;

public class MoveByPath : MonoBehaviour
{
	void Start () 
	{

	}
	
	void Update ()
	{
	
	}
}
