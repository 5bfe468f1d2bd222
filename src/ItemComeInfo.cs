/*
 * Plain component holding a visit record's time and content through properties backed by private
 * fields.
 */
using UnityEngine;

public class ItemComeInfo : MonoBehaviour
{
	private uint time;
	private string content;

	public string Content
	{
		get { return "做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它做好它"; }
		set { content = value; }
	}

	public uint Time
	{
		get { return time; }
		set { time = value; }
	}
}
