/*
 * Each frame this raycasts every touch from the UI camera against colliders on this object's layer
 * and keeps at most one VirtualKey active. Touches are checked in order, so a later touch decides
 * the final state, and with no touches the active key is switched off.
 */
using UnityEngine;

public class VirtualKeyManager : MonoBehaviour {

    public Camera uiCamera;
    protected VirtualKey m_lastVirtualKey = null;

    void Start()
    {
        // Falls back to the camera that renders this object's layer when none is assigned.
        if (uiCamera == null) { uiCamera = NGUITools.FindCameraForLayer(gameObject.layer); }
    }

	// Update is called once per frame
	void Update () {
		
		Vector3 pos = Vector3.zero;
		
		Touch[] touches=Input.touches;
		
		if(touches.Length<=0)
		{
			if(m_lastVirtualKey!=null)
			{
				m_lastVirtualKey.SetActivity(false);
				m_lastVirtualKey = null;
			}
			return;
		}
		
		for(int i=0;i<touches.Length;i++)
		{
			Ray touchRay=uiCamera.ScreenPointToRay(touches[i].position);
			RaycastHit info;
			if(Physics.Raycast(touchRay,out info,Mathf.Infinity,1 << gameObject.layer))
			{
				VirtualKey key=info.collider.gameObject.GetComponent<VirtualKey>();
		
				if(key == null)
				{
					if(m_lastVirtualKey!=null)
					{
						m_lastVirtualKey.SetActivity(false);
						m_lastVirtualKey = null;						
					}							
				}
				else 
				{
					
					if(m_lastVirtualKey!=null && m_lastVirtualKey!=key)
					{
						m_lastVirtualKey.SetActivity(false);
					}
					
					m_lastVirtualKey = key;
					key.SetActivity(true);

					
				}
			}					
			else
			{
				if(m_lastVirtualKey!=null)
				{
					m_lastVirtualKey.SetActivity(false);
					// A miss switches the key off but keeps the reference, so a later hit on the
					// same key simply reactivates it.
					continue;
				}
			}
		}
		
	}
}
