/*
 * Turns the raw GetMsgList reply into an unread count. The data field is passed with the reply's
 * seqId to ToolsCommon.DecodeData, and "unreadCount" is read from the decoded JSON. When decoding
 * yields nothing, unreadCount stays 0.
 */
using LitJson;

/// <summary>
/// 消息列表：解析 GetMsgList 的返回
/// </summary>
public class MessageListBean
{
    public int unreadCount;

    /// <param name="json">服务器原始返回 {"seqId":..,"data":加密串}</param>
    public MessageListBean(string json)
    {
        JsonData recv = JsonMapper.ToObject(json);
        string data = ToolsCommon.DecodeData(recv["data"].ToString(), recv["seqId"].ToString(), true);
        if (!string.IsNullOrEmpty(data))
        {
            unreadCount = ToolsCommon.GetJsonInt(JsonMapper.ToObject(data), "unreadCount");
        }
    }
}
