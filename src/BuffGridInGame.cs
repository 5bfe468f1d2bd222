/*
 * Inspector holder for one buff grid, its line value and its slots.
 */
using UnityEngine;

public class BuffGridInGame : MonoBehaviour 
{
	public UIGrid grid_buff;
	public int line;
	public BuffItem[] buff;
	
}
