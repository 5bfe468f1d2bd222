/// <summary>
/// Callback interfaces for exit, payment result, and login or logout notifications, passing reason
/// or info strings where given.
/// </summary>
public interface ExitCallback
{
    void OnGameExit();
    void OnNo3rd();
}

public interface PayCallback
{
    void OnPaySuccess(string successInfo);
    void OnPayFail(string failInfo);
}

public interface XMUserListener
{
    void OnLoginSuccess(XMUser user, string customParams);
    void OnLoginFailed(string reason, string customParams);
    void OnLogout(string customParams);
}
