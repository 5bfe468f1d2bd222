/// <summary>
/// Holds no state; its constructor accepts a role and does nothing with it.
/// </summary>
public class TranscriptSystem
{
    public TranscriptSystem(RoleNew role)
    {

    }
}
