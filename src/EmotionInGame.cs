using System;
using UnityEngine;

/// <summary>
/// One emotion button of the in-match chat.
/// </summary>
public class EmotionInGame : MonoBehaviour
{
	public void InitEmotion(Action<string> clickCallBack) { throw new System.NotImplementedException(); }
}
