/*
 * Tags a tutorial highlight object with the guide type that UIGuide shows it for.
 */
using UnityEngine;

public class UIGuidItem : MonoBehaviour {
    public EUiGuideType type;

}
