/*
 * Empty class whose constructor takes a role and stores nothing.
 */
using MsgDefine;


public class GoodsSystem
{

    public GoodsSystem(RoleNew role)
    {
    }
}
