/*
 * Plain holder for one material requirement. GetMeterials fills MeterialId and GetUpStarMeterials
 * fills MeterialItemId, each alongside MeterialNeedCount, so readers must check the field that
 * matches the list's source.
 */
using UnityEngine;

public class PetMeterial
{
    private int meterialId;
    private int meterialNeedCount;
    private int meterialItemId;
    public int MeterialItemId
    {
        get { return meterialItemId; }
        set { meterialItemId = value; }
    }
    public int MeterialId
    {
        get
        {
            return meterialId;
        }
        set
        {
            meterialId = value;
        }
    }
    public int MeterialNeedCount
    {
        get
        {
            return meterialNeedCount;
        }
        set
        {
            meterialNeedCount = value;
        }
    }
}
