// Stand-in for the Lengjing SDK's XMUser, the logged-in user the SDK hands to
// XMUserListener.OnLoginSuccess (the listener interface itself is in the game's SdkCallbacks.cs).
// The game only prints it; there is no SDK here, so none is ever created.

public class XMUser
{
}
