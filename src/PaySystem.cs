/*
 * Holds payment data in PayInfo and declares PaySystem as a MonoSingleton component.
 */
using UnityEngine;
using System;
using DevelopEngine;

/// <summary>
/// Marked Serializable. Its four fields are private and set only by the constructor, and no getters
/// are declared.
/// </summary>
[System.Serializable]
public class PayInfo
{
    private int itemId;
    private string PayGuid;
    private string Identityid;
    private int identitytype;

    public PayInfo(int itemid, string payguid, string identityid, int identitytype)
    {
       this. itemId = itemid;
       PayGuid = payguid;
       Identityid = identityid;
       this.identitytype = identitytype;
     
    }
}


public class PaySystem : MonoSingleton<PaySystem>
{

    private string PayGuid;

    protected void RequstPayResult(bool issuccess, string text)
    {
       

    }

    protected string GetIdentityid()
    {
        return "1234564564";
    }

    void Start()
    {

     


    }
    
}
