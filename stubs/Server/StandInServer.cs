// Stands in for the maker's sign-in, billing and content server: an HttpListener on 127.0.0.1 with its data in memory.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using LitJson;

/// <summary>
/// Answers the program's form posts (fields seqId, sessionId, data: the AES payload) with
/// {"seqId","data"} encrypted by the same key, and serves its files with HEAD and Range.
/// Start, Stop and BaseUrl run it; LastCode, MarkPaid, ScanWechat and the read-outs are the tests' own calls.
/// </summary>
public class StandInServer
{
    private const string CON_KEY = "CON_KEY_PLACEHOLDER";
    private const string KEY_SUFFIX = "KEY_SUFFIX_PLACEHOLDER";
    private const string CON_WEBSITE_KEY = "CON_WEBSITE_KEY_PLACEHOLDER";

    /// <summary>Routes that answer without a session token.</summary>
    private static readonly string[] Open = { "GetLog", "GetToken", "GetMsgCode", "GetRegister", "GetResetPwd", "GetWechatCode", "GetWechatLogin" };
    private static readonly byte[] HeadEnd = Encoding.ASCII.GetBytes("\r\n\r\n");

    private HttpListener listener;
    private readonly Random random = new Random();
    private readonly List<JsonData> accounts = new List<JsonData>();
    private readonly Dictionary<string, JsonData> tokens = new Dictionary<string, JsonData>();
    /// <summary>Verification codes by code type + phone.</summary>
    private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
    private readonly Dictionary<string, string> lastCodes = new Dictionary<string, string>();
    /// <summary>Read messages as phone/message id.</summary>
    private readonly HashSet<string> readMessages = new HashSet<string>();
    private readonly Dictionary<string, JsonData> orders = new Dictionary<string, JsonData>();
    private readonly HashSet<string> auths = new HashSet<string>();
    /// <summary>WeChat code ids and the phone that scanned each (null: not scanned).</summary>
    private readonly Dictionary<string, string> wechat = new Dictionary<string, string>();
    /// <summary>Served files by URL path: catalogue files, images, the update package, QR codes, uploads.</summary>
    private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
    private readonly Dictionary<string, List<string>> records = new Dictionary<string, List<string>>();
    private readonly List<JsonData> dataStore = new List<JsonData>();
    private int serial;

    /// <summary>The loaded data file; its URLs hold "{base}", which each reply turns into the request's own base URL.</summary>
    public JsonData Catalogue { get; private set; }

    public string BaseUrl { get; private set; }

    /// <summary>Loads data.json from beside the assembly and listens on 127.0.0.1:port (0: a free port); returns the port.</summary>
    public int Start(int port)
    {
        Catalogue = JsonMapper.ToObject(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "data.json")));
        foreach (JsonData account in Catalogue["accounts"])
        {
            account["pwd"] = Md5(account["password"].ToString());
            accounts.Add(account);
        }
        foreach (string name in Catalogue["files"].Keys)
        {
            files["/files/" + name] = Encoding.UTF8.GetBytes(Catalogue["files"][name].ToString());
        }
        foreach (JsonData name in Catalogue["images"])
        {
            files["/img/" + name] = Png(name.ToString());
        }
        files["/files/" + Catalogue["version"]["file"]] = Package();

        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        BaseUrl = "http://127.0.0.1:" + port + "/";
        listener = new HttpListener();
        listener.Prefixes.Add(BaseUrl);
        listener.Start();
        new Thread(Listen) { IsBackground = true }.Start();
        return port;
    }

    /// <summary>Stops listening; a request being answered is finished first, and none is answered after.</summary>
    public void Stop()
    {
        lock (this)
        {
            listener.Close();
        }
    }

    /// <summary>The last verification code sent to phone, or null.</summary>
    public string LastCode(string phone)
    {
        lock (this)
        {
            string code;
            return lastCodes.TryGetValue(phone, out code) ? code : null;
        }
    }

    /// <summary>Marks an order paid; a VIP plan (goods with "days") extends its buyer's VIP.</summary>
    public void MarkPaid(string sn)
    {
        lock (this)
        {
            JsonData order = orders[sn];
            order["paid"] = true;
            JsonData goods = order["goods"];
            JsonData user = order["account"]["user"];
            if (goods.ContainsKey("days"))
            {
                DateTime from = DateTime.Today;
                DateTime expire;
                if (DateTime.TryParse(user["vipExpireDate"].ToString(), out expire) && expire > from)
                {
                    from = expire;
                }
                user["vipExpireDate"] = from.AddDays((int)goods["days"]).ToString("yyyy-MM-dd");
                user["vipLevel"] = 1;
            }
        }
    }

    /// <summary>The WeChat code id handed out last, or null.</summary>
    public string LastWechatCode { get; private set; }

    /// <summary>Marks a WeChat code id as scanned by the account of phone.</summary>
    public void ScanWechat(string codeId, string phone)
    {
        lock (this)
        {
            wechat[codeId] = phone;
        }
    }

    /// <summary>The decrypted payloads received on route (GetFeedback, GetSendBug, GetStatistics, GetUesrBehavior, ImageFilter, GetEndTheendtxport).</summary>
    public List<string> Recorded(string route)
    {
        lock (this)
        {
            return records.ContainsKey(route) ? new List<string>(records[route]) : new List<string>();
        }
    }

    /// <summary>Uploaded files by URL path (/upload/n/file name).</summary>
    public Dictionary<string, byte[]> Uploads
    {
        get
        {
            lock (this)
            {
                return files.Where(f => f.Key.StartsWith("/upload/")).ToDictionary(f => f.Key, f => f.Value);
            }
        }
    }

    private void Listen()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            lock (this)
            {
                if (!listener.IsListening)
                {
                    return;
                }
                Handle(context);
            }
        }
    }

    private void Handle(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
        string route = path.Substring(1);
        string log = request.HttpMethod + " " + path;
        try
        {
            if (request.HttpMethod != "POST")
            {
                if (route == "GetIP")
                {
                    Send(context, 200, "text/plain", Encoding.UTF8.GetBytes(request.RemoteEndPoint.Address.ToString()));
                }
                else if (route.StartsWith("GetUrlTutarials") || route.StartsWith("GetUrlFAQ"))
                {
                    WebPage(context, route.StartsWith("GetUrlFAQ") ? "GetUrlFAQ" : "GetUrlTutarials");
                }
                else
                {
                    SendFile(context, path);
                }
                Console.WriteLine(log);
                return;
            }

            byte[] body;
            using (MemoryStream stream = new MemoryStream())
            {
                request.InputStream.CopyTo(stream);
                body = stream.ToArray();
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            List<KeyValuePair<string, byte[]>> parts = new List<KeyValuePair<string, byte[]>>();
            ParseForm(request.ContentType, body, fields, parts);
            string seqId = Field(fields, "seqId");
            string token = Field(fields, "sessionId");
            string key = Md5(Md5(seqId + token + CON_KEY) + KEY_SUFFIX);
            string payload = Decrypt(Field(fields, "data"), key);
            JsonData answer = Answer(route, JsonMapper.ToObject(string.IsNullOrEmpty(payload) ? "{}" : payload), payload, token, parts);
            log += " " + payload;
            if (answer == null)
            {
                Send(context, 404, "text/plain", Encoding.UTF8.GetBytes("unknown route"));
                Console.WriteLine(log + " -> 404");
                return;
            }
            string reply = answer.ToJson().Replace("{base}", "http://" + request.Url.Authority + "/");
            Console.WriteLine(log + " -> " + Regex.Unescape(reply));
            // The asset categories are answered in plain JSON, as JsonUtils.GetAssetCategoryList reads them.
            if (route != "GetAssetCategory")
            {
                reply = Obj("seqId", seqId, "data", Encrypt(reply, key)).ToJson();
            }
            Send(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply));
        }
        catch (Exception e)
        {
            Console.WriteLine(log + " -> error " + e.Message);
            try
            {
                Send(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>The reply to a post, or null for an unknown route.</summary>
    private JsonData Answer(string route, JsonData p, string payload, string token, List<KeyValuePair<string, byte[]>> parts)
    {
        JsonData account = null;
        if (Array.IndexOf(Open, route) < 0 && !tokens.TryGetValue(token, out account))
        {
            return Fail("用户未登录，请重新登录");
        }
        switch (route)
        {
            case "GetLog":
            case "GetToken":
                account = Account(Str(p, "phone"));
                if (account == null)
                {
                    return Fail("账号不存在");
                }
                if (account["pwd"].ToString() != Str(p, "pwd"))
                {
                    return Fail("密码错误");
                }
                return Obj("status", 1, "info", "登录成功", "id", account["user"]["id"], "token", NewToken(account));
            case "GetMsgCode":
            {
                string phone = Str(p, "phone");
                string type = Str(p, "type");
                if ((Account(phone) != null) == (type == "800"))
                {
                    return Fail(type == "800" ? "该手机号已注册" : "该手机号未注册");
                }
                string code = random.Next(1000000).ToString("D6");
                codes[type + phone] = code;
                lastCodes[phone] = code;
                Console.WriteLine("SMS to " + phone + ": 验证码 " + code);
                return Ok("验证码已发送");
            }
            case "GetRegister":
            {
                string phone = Str(p, "phone");
                if (Account(phone) != null)
                {
                    return Fail("该手机号已注册");
                }
                if (!UseCode("800", phone, Str(p, "code")))
                {
                    return Fail("验证码错误");
                }
                JsonData user = Obj("id", accounts.Count + 1, "nickName", phone, "headUrl", "{base}img/avatar.png", "vipLevel", 0, "vipExpireDate", "", "aiBalance", 0);
                accounts.Add(Obj("phone", phone, "pwd", Str(p, "pwd"), "coupon", Str(p, "coupon"), "user", user));
                return Ok("注册成功");
            }
            case "GetResetPwd":
                account = Account(Str(p, "phone"));
                if (account == null || !UseCode("801", Str(p, "phone"), Str(p, "code")))
                {
                    return Fail("验证码错误");
                }
                account["pwd"] = Str(p, "pwd");
                return Ok("重置密码成功");
            case "GetUserInfo":
                return Obj("status", 1, "info", "成功", "data", account["user"]);
            case "GetEditUserInfo":
            {
                if (Str(p, "nickName") != string.Empty)
                {
                    account["user"]["nickName"] = Str(p, "nickName");
                }
                List<string> urls = Upload(parts);
                if (urls.Count > 0)
                {
                    account["user"]["headUrl"] = urls[0];
                }
                return Obj("status", 1, "info", "修改成功", "data", account["user"]);
            }
            case "CheckToken":
                return Ok("登录有效");
            case "GetCoupon":
                return Obj("status", 1, "coupon", account["coupon"]);
            case "VipSet":
            case "VipCheck":
            {
                JsonData user = account["user"];
                bool vip = string.CompareOrdinal(user["vipExpireDate"].ToString(), DateTime.Today.ToString("yyyy-MM-dd")) >= 0;
                return Obj("status", 1, "isVip", vip ? 1 : 0, "vipLevel", user["vipLevel"], "vipExpireDate", user["vipExpireDate"]);
            }
            case "GetVipCharge":
                // The catalogue holds no activation codes: every code is unknown.
                return Fail("激活码无效");
            case "GetSelfRefresh":
            {
                JsonData version = Catalogue["version"];
                if (Int(p, "version") >= (int)version["versionNum"])
                {
                    return Obj("status", 1, "hasNew", 0);
                }
                return Obj("status", 1, "hasNew", 1, "newVersion", Obj("versionNum", version["versionNum"], "versionText", version["versionText"],
                    "pkgName", version["pkgName"], "downloadUrl", "{base}files/" + version["file"], "info", version["info"]));
            }
            case "GetStatistics":
                Record(route, payload);
                return Obj("status", 1, "startID", ++serial);
            case "GetUesrBehavior":
            case "GetSendBug":
            case "GetFeedback":
                Record(route, payload);
                Upload(parts);
                return Ok("已收到");
            case "ImageFilter":
            {
                Record(route, payload);
                List<string> urls = Upload(parts);
                return Obj("status", 1, "md5", Str(p, "md5"), "style", Str(p, "style"), "url", urls.Count > 0 ? urls[0] : string.Empty);
            }
            case "GetAssetCategory":
                return Obj("status", 1, "data", Page(Catalogue["categories"]));
            case "GetAssets":
                return Page(Where(Catalogue["assets"], "categoryId", Str(p, "category_id")));
            case "GetSingleResource":
            {
                JsonData found = Where(Catalogue["assets"], "id", Str(p, "id"));
                return found.Count > 0 ? Obj("status", 1, "data", found[0]) : Fail("资源不存在");
            }
            case "GetGoodsList":
                return Page(Where(Catalogue["goods"], "categoryId", Str(p, "categoryId")));
            case "GetOrderAdd":
            {
                JsonData goods = Where(Catalogue["goods"], "id", Str(p, "goodsId"));
                if (goods.Count == 0)
                {
                    return Fail("商品不存在");
                }
                string sn = DateTime.Now.ToString("yyyyMMddHHmmss") + (++serial);
                orders[sn] = Obj("goods", goods[0], "account", account, "paid", false);
                return Obj("status", 1, "info", "下单成功", "sn", sn);
            }
            case "GetOrderPay":
            {
                string sn = Str(p, "sn");
                if (!orders.ContainsKey(sn))
                {
                    return Fail("订单不存在");
                }
                files["/img/pay_" + sn + ".png"] = Png(sn);
                return Obj("status", 1, "qrcode", "{base}img/pay_" + sn + ".png", "payType", Int(p, "payType"));
            }
            case "GetOrderIsPayOk":
            {
                JsonData order;
                if (!orders.TryGetValue(Str(p, "sn"), out order))
                {
                    return Fail("订单不存在");
                }
                return Obj("status", 1, "payOK", (bool)order["paid"] ? 1 : 0);
            }
            case "GetStartExportfunction":
            {
                JsonData order;
                if (!orders.TryGetValue(Str(p, "orderSn"), out order) || !(bool)order["paid"])
                {
                    return Fail("订单未支付，无法导出");
                }
                string authSN = "AUTH" + (++serial);
                auths.Add(authSN);
                return Obj("status", 1, "authSN", authSN);
            }
            case "GetEndTheendtxport":
                Record(route, payload);
                return auths.Remove(Str(p, "authSn")) ? Ok("导出完成") : Fail("授权不存在");
            case "GetMsgList":
            {
                JsonData list = Arr();
                int unread = 0;
                foreach (JsonData message in Catalogue["messages"])
                {
                    bool read = readMessages.Contains(account["phone"] + "/" + message["id"]);
                    unread += read ? 0 : 1;
                    // type 0 asks for the new (unread) messages only, -1 for all.
                    if (!read || Int(p, "type") != 0)
                    {
                        JsonData item = JsonMapper.ToObject(message.ToJson());
                        item["isRead"] = read ? 1 : 0;
                        list.Add(item);
                    }
                }
                return Obj("status", 1, "unreadCount", unread, "list", list);
            }
            case "GetMsgRead":
                readMessages.Add(account["phone"] + "/" + Str(p, "mid"));
                return Ok("已读");
            case "GetApilist":
                return Obj("status", 1, "list", Catalogue["notices"]);
            case "GetWechatCode":
            {
                int id = 100000 + (++serial);
                wechat[id.ToString()] = null;
                LastWechatCode = id.ToString();
                files["/img/wechat_" + id + ".png"] = Png(id.ToString());
                return Obj("status", 1, "qrcode", id, "qrcodeUrl", "{base}img/wechat_" + id + ".png");
            }
            case "GetWechatLogin":
            {
                string id = Str(p, "qrcode");
                string phone;
                if (!wechat.TryGetValue(id, out phone))
                {
                    return Obj("status", 0, "msg", "二维码已失效", "success", false);
                }
                if (phone == null)
                {
                    return Obj("status", -1, "msg", "等待扫码", "success", false);
                }
                wechat.Remove(id);
                account = Account(phone);
                return Obj("status", 200, "msg", "登录成功", "success", true, "token", NewToken(account), "data", account["user"]);
            }
            case "DataStoreAdd":
            {
                JsonData urls = Arr();
                foreach (string url in Upload(parts))
                {
                    urls.Add(url);
                }
                JsonData record = Obj("id", ++serial, "phone", account["phone"], "type", Int(p, "type"), "name", Str(p, "name"), "data", Str(p, "data"),
                    "tag", Str(p, "tag"), "files", urls, "createTime", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
                dataStore.Add(record);
                return Obj("status", 1, "info", "添加成功", "id", record["id"]);
            }
            case "DataStoreList":
            {
                JsonData list = Arr();
                foreach (JsonData record in dataStore)
                {
                    // type 0 lists every type; name and tag filter when given.
                    if (record["phone"].ToString() == account["phone"].ToString() && new[] { "type", "name", "tag" }.All(k => Str(p, k) == string.Empty || Str(p, k) == "0" || Str(p, k) == Str(record, k)))
                    {
                        list.Add(record);
                    }
                }
                return Obj("status", 1, "list", list);
            }
            case "DataStoreUpdate":
            case "DataStoreDelete":
            {
                JsonData record = dataStore.Find(r => Str(r, "id") == Str(p, "id") && r["phone"].ToString() == account["phone"].ToString());
                if (record == null)
                {
                    return Fail("记录不存在");
                }
                if (route == "DataStoreDelete")
                {
                    dataStore.Remove(record);
                    return Ok("删除成功");
                }
                foreach (string k in new[] { "name", "data", "tag" })
                {
                    if (Str(p, k) != string.Empty)
                    {
                        record[k] = Str(p, k);
                    }
                }
                return Ok("修改成功");
            }
            default:
                return null;
        }
    }

    /// <summary>The tutorial or FAQ page; its query is the website-key AES of {"a0","a1","a2": token}.</summary>
    private void WebPage(HttpListenerContext context, string name)
    {
        string query = context.Request.RawUrl;
        query = query.Substring(query.IndexOf(name) + name.Length);
        query = Uri.UnescapeDataString(query.Substring(query.IndexOf('=') + 1).TrimStart('/', '?'));
        string json = Decrypt(query, Md5(Md5(CON_WEBSITE_KEY) + KEY_SUFFIX));
        bool valid = json != null && tokens.ContainsKey(Str(JsonMapper.ToObject(json), "a2"));
        string page = valid ? Catalogue["pages"][name].ToString() : "<html><body>token error</body></html>";
        Send(context, valid ? 200 : 403, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(page));
    }

    /// <summary>GET or HEAD of a served file; a Range of bytes=start-[end] gets 206 with that part.</summary>
    private void SendFile(HttpListenerContext context, string path)
    {
        byte[] file;
        if (!files.TryGetValue(path, out file))
        {
            Send(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            return;
        }
        int start = 0;
        int end = file.Length - 1;
        string range = context.Request.Headers["Range"];
        if (range != null)
        {
            string[] bounds = range.Substring("bytes=".Length).Split('-');
            start = int.Parse(bounds[0]);
            if (bounds[1] != string.Empty)
            {
                end = Math.Min(end, int.Parse(bounds[1]));
            }
            context.Response.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + file.Length);
        }
        Send(context, range == null ? 200 : 206, "application/octet-stream", file, start, end - start + 1);
    }

    private static void Send(HttpListenerContext context, int status, string type, byte[] body)
    {
        Send(context, status, type, body, 0, body.Length);
    }

    private static void Send(HttpListenerContext context, int status, string type, byte[] body, int offset, int count)
    {
        HttpListenerResponse response = context.Response;
        response.StatusCode = status;
        response.ContentType = type;
        response.ContentLength64 = count;
        if (context.Request.HttpMethod != "HEAD")
        {
            response.OutputStream.Write(body, offset, count);
        }
        response.Close();
    }

    /// <summary>Reads a urlencoded form, or a multipart one whose file parts go to parts (file name, bytes).</summary>
    private static void ParseForm(string contentType, byte[] body, Dictionary<string, string> fields, List<KeyValuePair<string, byte[]>> parts)
    {
        Match boundary = Regex.Match(contentType ?? string.Empty, "boundary=\"?([^\";]+)");
        if (!boundary.Success)
        {
            foreach (string pair in Encoding.UTF8.GetString(body).Split('&'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                if (kv.Length == 2)
                {
                    fields[Unescape(kv[0])] = Unescape(kv[1]);
                }
            }
            return;
        }
        byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary.Groups[1].Value);
        int position = Find(body, delimiter, 0);
        while (position >= 0)
        {
            int start = position + delimiter.Length + 2;
            int next = Find(body, delimiter, start);
            if (next < 0)
            {
                break;
            }
            int dataStart = Find(body, HeadEnd, start) + HeadEnd.Length;
            string head = Encoding.UTF8.GetString(body, start, dataStart - start);
            byte[] content = new byte[next - 2 - dataStart];
            Buffer.BlockCopy(body, dataStart, content, 0, content.Length);
            Match file = Regex.Match(head, "filename=\"([^\"]*)\"");
            if (file.Success)
            {
                parts.Add(new KeyValuePair<string, byte[]>(file.Groups[1].Value, content));
            }
            else
            {
                fields[Regex.Match(head, "\\bname=\"([^\"]*)\"").Groups[1].Value] = Encoding.UTF8.GetString(content);
            }
            position = next;
        }
    }

    private static int Find(byte[] data, byte[] pattern, int from)
    {
        for (int i = from; i <= data.Length - pattern.Length; i++)
        {
            int j = 0;
            while (j < pattern.Length && data[i + j] == pattern[j])
            {
                j++;
            }
            if (j == pattern.Length)
            {
                return i;
            }
        }
        return -1;
    }

    private static string Unescape(string value)
    {
        return Uri.UnescapeDataString(value.Replace('+', ' '));
    }

    private static string Field(Dictionary<string, string> fields, string name)
    {
        string value;
        return fields.TryGetValue(name, out value) ? value : string.Empty;
    }

    /// <summary>Keeps uploaded files as served files; gives their URLs.</summary>
    private List<string> Upload(List<KeyValuePair<string, byte[]>> parts)
    {
        List<string> urls = new List<string>();
        foreach (KeyValuePair<string, byte[]> part in parts)
        {
            string folder = "upload/" + (++serial) + "/";
            files["/" + folder + part.Key] = part.Value;
            urls.Add("{base}" + folder + Uri.EscapeDataString(part.Key));
        }
        return urls;
    }

    private void Record(string route, string payload)
    {
        if (!records.ContainsKey(route))
        {
            records[route] = new List<string>();
        }
        records[route].Add(payload);
    }

    private JsonData Account(string phone)
    {
        return accounts.Find(a => a["phone"].ToString() == phone);
    }

    private string NewToken(JsonData account)
    {
        string token = Guid.NewGuid().ToString("N");
        tokens[token] = account;
        return token;
    }

    /// <summary>True when code is the one sent to phone for type; a code is used once.</summary>
    private bool UseCode(string type, string phone, string code)
    {
        string sent;
        return codes.TryGetValue(type + phone, out sent) && sent == code && codes.Remove(type + phone);
    }

    private static JsonData Obj(params object[] keyValues)
    {
        JsonData obj = new JsonData();
        obj.SetJsonType(JsonType.Object);
        for (int i = 0; i < keyValues.Length; i += 2)
        {
            obj[(string)keyValues[i]] = keyValues[i + 1] as JsonData ?? new JsonData(keyValues[i + 1]);
        }
        return obj;
    }

    private static JsonData Arr()
    {
        JsonData array = new JsonData();
        array.SetJsonType(JsonType.Array);
        return array;
    }

    private static JsonData Ok(string info)
    {
        return Obj("status", 1, "info", info);
    }

    private static JsonData Fail(string info)
    {
        return Obj("status", -1, "errorCode", -1, "info", info, "msg", info);
    }

    /// <summary>A one-page list: page, size, list, and status 1.</summary>
    private static JsonData Page(JsonData list)
    {
        return Obj("status", 1, "page", 1, "size", list.Count, "list", list);
    }

    private static JsonData Where(JsonData list, string key, string value)
    {
        JsonData found = Arr();
        foreach (JsonData item in list)
        {
            if (Str(item, key) == value)
            {
                found.Add(item);
            }
        }
        return found;
    }

    private static string Str(JsonData data, string key)
    {
        return data.IsObject && data.ContainsKey(key) && data[key] != null ? data[key].ToString() : string.Empty;
    }

    private static int Int(JsonData data, string key)
    {
        int value;
        int.TryParse(Str(data, key), out value);
        return value;
    }

    private static string Md5(string text)
    {
        using (MD5 md5 = MD5.Create())
        {
            return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }

    private static RijndaelManaged Aes(string key)
    {
        return new RijndaelManaged { Key = Encoding.UTF8.GetBytes(key), Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
    }

    private static string Encrypt(string text, string key)
    {
        byte[] plain = Encoding.UTF8.GetBytes(text);
        return Convert.ToBase64String(Aes(key).CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
    }

    private static string Decrypt(string base64, string key)
    {
        try
        {
            byte[] cipher = Convert.FromBase64String(base64);
            return Encoding.UTF8.GetString(Aes(key).CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>A small one-colour PNG picture, its colour taken from name.</summary>
    private static byte[] Png(string name)
    {
        using (Bitmap bitmap = new Bitmap(16, 16))
        using (MemoryStream stream = new MemoryStream())
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(name.GetHashCode() | unchecked((int)0xFF000000)));
            }
            bitmap.Save(stream, ImageFormat.Png);
            return stream.ToArray();
        }
    }

    /// <summary>The update package: a zip holding version.txt with the version text.</summary>
    private byte[] Package()
    {
        using (MemoryStream stream = new MemoryStream())
        {
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("version.txt").Open()))
            {
                writer.Write(Catalogue["version"]["versionText"].ToString());
            }
            return stream.ToArray();
        }
    }
}
