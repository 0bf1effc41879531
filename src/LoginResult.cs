/// <summary>
/// 登录结果
/// </summary>
public class LoginResult
{
    public Data data;
    public string msg;
    public int status;
    public bool success;

    /// <summary>
    /// The constructor stores its arguments exactly as given. Nothing here ties success to status
    /// or checks that data is non-null.
    /// </summary>
    public LoginResult(Data data, string msg, int status, bool success)
    {
        this.data = data;
        this.msg = msg;
        this.status = status;
        this.success = success;
    }

    /// <summary>
    /// The nested payload is built from a nickname, a head image URL and a numeric id.
    /// </summary>
    public class Data
    {
        public string nickName;
        public string headUrl;
        public long id;

        public Data(string nickName, string headUrl, long id)
        {
            this.nickName = nickName;
            this.headUrl = headUrl;
            this.id = id;
        }
    }
}
