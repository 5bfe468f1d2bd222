/// <summary>
/// Holds no state; the constructor takes a role and does nothing with it.
/// </summary>
public class TaskSystem
{
    public TaskSystem(RoleNew role)
    {

    }
}
