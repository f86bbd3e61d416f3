/// <summary>
/// Two static unlock flags, shared by every caller with no instance.
/// </summary>
public class GlobalVariables
{
    public static bool unlockAll, unlockAll4Ever;
}
