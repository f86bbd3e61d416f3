/// <summary>
/// Static current-user name; the tests expect it to prefix saved preference keys.
/// </summary>
public class SaveMenager
{
    public static string myUser;
}
