/*
 * Empty per-friend class: the constructor takes a uid and stores nothing.
 */
using MsgDefine;


public class FriendSystem
{
    public FriendSystem(uint id)
    {
    }
}
