using UnityEngine;

/// <summary>
/// One material row of the pet screen's material tab.
/// </summary>
public class MetMgrListItemBig : MonoBehaviour
{
	public void InitItemBig(int id, UIPanel panel) { throw new System.NotImplementedException(); }
}
