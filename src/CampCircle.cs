/*
 * Shows at most one of two camp markers: both start hidden, and ChangeCamp shows the one for the
 * given camp and hides the other, or hides both for any other value.
 */
using UnityEngine;

public class CampCircle : MonoBehaviour {

    public GameObject RedCamp;
    public GameObject BlueCamp;

	// Use this for initialization
	void Start () {
        RedCamp.SetActive(false);
        BlueCamp.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Example: ECAMP_RED shows RedCamp and hides BlueCamp. Start hides both, so a call made before
    /// Start runs is undone.
    /// </summary>
    public void ChangeCamp(ECAMP camp)
    {
        switch (camp)
        {
            case ECAMP.ECAMP_BLUE:
                {
                    BlueCamp.SetActive(true);
                    RedCamp.SetActive(false);
                }
                break;

            case ECAMP.ECAMP_RED:
                {
                    BlueCamp.SetActive(false);
                    RedCamp.SetActive(true);
                }
                break;

            default:
                {
                    RedCamp.SetActive(false);
                    BlueCamp.SetActive(false);
                }break;
        }
    }
}
