/*
 * Parses the server's encrypted user-info reply into Status and a nested UserData. The constructor
 * decrypts the data field with ToolsCommon.DecodeData using the network token, then fills the
 * fields with empty or zero defaults.
 */
using LitJson;

/// <summary>
/// 用户信息：解析 GetUserInfo 的返回
/// </summary>
public class UserBean
{
    public int Status;
    public UserData userData = new UserData();

    /// <param name="json">服务器原始返回 {"seqId":..,"data":加密串}</param>
    public UserBean(string json)
    {
        JsonData recv = JsonMapper.ToObject(json);
        string data = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
        // If decryption yields nothing, the constructor returns early, leaving Status 0 and
        // userData with its default field values instead of throwing.
        if (string.IsNullOrEmpty(data))
        {
            return;
        }
        JsonData dataObj = JsonMapper.ToObject(data);
        Status = ToolsCommon.GetJsonInt(dataObj, "status");
        if (StringUtils.CheckContains(dataObj, "data"))
        {
            JsonData user = dataObj["data"];
            // Unlike the other fields, id is indexed directly, without a presence check, and read
            // through JsonUtils.GetLong.
            userData.Id = JsonUtils.GetLong(user["id"]);
            userData.NickName = ToolsCommon.GetJsonString(user, "nickName");
            userData.Img = ToolsCommon.GetJsonString(user, "headUrl");
            userData.VipExpireDate = ToolsCommon.GetJsonString(user, "vipExpireDate");
            userData.AiBalance = ToolsCommon.GetJsonInt(user, "aiBalance");
        }
    }

    public class UserData
    {
        public long Id;
        public string NickName;
        public string Img;
        public string VipExpireDate;
        public int AiBalance;
    }
}
