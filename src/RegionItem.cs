/*
 * Shows one server region in the region list and passes its name and id back through ClickRegion
 * when clicked.
 */
using UnityEngine;

public class RegionItem : MonoBehaviour {

    public UILabel lab_content;
    public UISprite sp_commond;
    public UISprite sp_maintain;
    string regionName;
    int regionPort;
    string regionAddress;
    MsgDefine.MsgRegionInfoToClient regionInfo;
    public delegate void SetRegionInfo(string regionName,int regionId);
    public SetRegionInfo ClickRegion = null;

    public void InitRegionItem(MsgDefine.MsgRegionInfoToClient regionInfo, SetRegionInfo callBack)
    {
        ClickRegion = callBack;
        this.regionInfo = regionInfo;
        // State 1 shows the sp_commond marker, and state 3 grays the name with an NGUI color tag
        // and shows the maintenance marker. Other states get the white name and neither marker.
        if (regionInfo.serverState == 1)
        {
            sp_commond.gameObject.SetActive(true);
        }
        else
        {
            sp_commond.gameObject.SetActive(false);
        }
        regionName = regionInfo.regionName;
        if (regionInfo.serverState == 3)
        {
            lab_content.text = UISelectRegion.serverGray + regionInfo.regionName;
            sp_maintain.gameObject.SetActive(true);
        }
        else
        {
            lab_content.text = UISelectRegion.serverWhite + regionInfo.regionName;
            sp_maintain.gameObject.SetActive(false);
        }
    }

    void OnItemClick()
    {
        // Requires InitRegionItem first, because ClickRegion and regionInfo are set there.
        ClickRegion(regionInfo.regionName, regionInfo.id);
    }
}
