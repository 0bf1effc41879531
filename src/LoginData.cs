/// <summary>
/// 记住的登录信息
/// </summary>
public class LoginData
{
    public bool isRemberPassword;
    public string account;
    public string password;
}
