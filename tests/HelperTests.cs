/*
 * Exercises the helper code in small scenes run by the engine host. A Mover component calls
 * BasicOperation.Move on every frame while simulated keys are held, under a main camera whose
 * rotation sets the view the moves are checked against. Other tests round-trip text through the
 * AES and Base64 helpers. They also build and parse JSON with JsonUtils, including server replies
 * that Reply encrypts with the key the reading code rebuilds from seqId and token. The last test
 * checks what the Testing component logs for held keys. Each test first resets the host, and the
 * expected distances are worked from a frame time of 0.02 seconds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using Tools;
using UnityEngine;
using Xunit;

/// <summary>
/// Keyboard move, encryption, JSON, key check.
/// </summary>
public class HelperTests
{
    /// <summary>Stands for the program's part that moves the selected item with the keys each frame.</summary>
    class Mover : MonoBehaviour
    {
        /// <summary>
        /// Public so a test can call the rotation methods directly on the same instance the frames
        /// drive.
        /// </summary>
        public readonly BasicOperation op = new BasicOperation();

        void Update()
        {
            // Move reads the keys held this frame and moves or turns the given transform, so the
            // speed ramp the tests check builds up in this one instance.
            op.Move(transform);
        }
    }

    static Mover MoverUnderCamera(Quaternion cameraRotation)
    {
        GameObject cam = new GameObject("Main Camera");
        // Tagged MainCamera so Camera.main finds it, which makes its rotation the view the item's
        // moves are judged against.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.rotation = cameraRotation;
        return new GameObject("item").AddComponent<Mover>();
    }

    [Fact]
    public void HeldKeyMovesWithSpeedRampingToFive()
    {
        TestHost.Reset();
        Transform item = MoverUnderCamera(Quaternion.identity).transform;
        EngineHost.KeyDown(KeyCode.D);
        EngineHost.Frame();
        // After one frame with D held, the move along x is speed 1.02 × frame time 0.02 × 0.45,
        // about 0.00918.
        Assert.Equal(1.02f * 0.02f * 0.45f, item.position.x, 5);
        // Five seconds of holding the key lets the speed reach its top value of 5.
        EngineHost.Run(5);

        float x = item.position.x;
        EngineHost.Frame();
        // At top speed one frame moves 5 × 0.02 × 0.45 = 0.045.
        Assert.Equal(5 * 0.02f * 0.45f, item.position.x - x, 4);
        EngineHost.KeyDown(KeyCode.LeftAlt);
        EngineHost.Run(0.5f);
        // With LeftAlt also held, half a second (25 frames) adds nothing to the position reached
        // after the frame before, x + 0.045.
        Assert.Equal(x + 0.045f, item.position.x, 4);
    }

    /// <summary>Presses the key for one frame and releases it; gives the move.</summary>
    static Vector3 Tap(Transform item, KeyCode key)
    {
        Vector3 from = item.position;
        EngineHost.KeyDown(key);
        EngineHost.Frame();
        // The release gets a frame of its own, so the move comes from exactly one held frame and
        // the returned vector is the whole change.
        EngineHost.KeyUp(key);
        EngineHost.Frame();
        return item.position - from;
    }

    [Fact]
    public void KeysMoveLevelRiseAndTurn()
    {
        TestHost.Reset();
        // With the camera pitched 60 degrees down, the test checks that forward moves stay level
        // rather than following the view.
        Mover mover = MoverUnderCamera(Quaternion.Euler(60, 0, 0));
        Transform item = mover.transform;

        Vector3 w = Tap(item, KeyCode.W);
        // W moves forward along z with no change in height and no sideways drift.
        Assert.True(w.z > 0 && w.y == 0);
        Assert.Equal(0, w.x, 5);
        Assert.True(Tap(item, KeyCode.S).z < 0);
        Assert.True(Tap(item, KeyCode.A).x < 0);
        // Q raises the item and E lowers it.
        Assert.True(Tap(item, KeyCode.Q).y > 0);
        Assert.True(Tap(item, KeyCode.E).y < 0);
        Tap(item, KeyCode.Z);
        // One tap of Z turns the item about 0.2 degrees around y, and one tap of C turns it back
        // to 0.
        Assert.InRange(item.eulerAngles.y, 0.2f, 0.21f);
        Tap(item, KeyCode.C);
        Assert.Equal(0, item.eulerAngles.y, 3);

        // Called with 0, RotationRight tilts the item about x by the same small step, and
        // RotationForward changes z.
        mover.op.RotationRight(item, 0);
        Assert.InRange(item.eulerAngles.x, 0.2f, 0.21f);
        mover.op.RotationForward(item, 0);
        Assert.NotEqual(0, item.eulerAngles.z, 3);
    }

    [Fact]
    public void EncryptionRoundTrips()
    {
        TestHost.Reset();
        string key = "0123456789abcdef0123456789abcdef";
        // The non-ASCII text and 3000 extra characters make the round trip cover UTF-8 bytes and
        // many cipher blocks.
        string text = "{\"name\":\"场景\"}" + new string('x', 3000);
        Assert.Equal(text, AesBase.AesDecryptor_Base64(AesBase.AesEncryptor_Base64(text, key), key));
        // EncryptionAES round-trips the text even with one-character key and IV strings.
        Assert.Equal(text, EncryptionAES.AESDecrypts(EncryptionAES.AESEncrypts(text, "k", "v"), "k", "v"));
        Assert.Equal(text, Base64.DecodeBase64(Encoding.UTF8, Base64.EncodeBase64(Encoding.UTF8, text)));
    }

    [Fact]
    public void EncryptionBadInput()
    {
        TestHost.Reset();
        string key = "0123456789abcdef0123456789abcdef";
        // AesBase returns null instead of throwing when the key is not 32 characters long like the
        // key above.
        Assert.Null(AesBase.AesEncryptor_Base64("text", "short key"));
        Assert.Null(AesBase.AesDecryptor_Base64("not base64!", key));
        // Text encrypted with one key fails to decrypt under another key and gives null.
        Assert.Null(AesBase.AesDecryptor_Base64(AesBase.AesEncryptor_Base64("text", key), "fedcba9876543210fedcba9876543210"));
        // Five bytes are not a whole AES block, and AESDecrypts returns null for them.
        Assert.Null(EncryptionAES.AESDecrypts(Convert.ToBase64String(new byte[5]), "k", "v"));
        // Base64.DecodeBase64 returns text it cannot decode unchanged.
        Assert.Equal("not base64!", Base64.DecodeBase64(Encoding.UTF8, "not base64!"));
    }

    /// <summary>A server reply: data encrypted with the request key of seqId and token.</summary>
    static string Reply(string json, string seqId, string token)
    {
        // The key is MD5 of (MD5 of seqId + token + a fixed string) + a second fixed string. A
        // null token adds nothing to the concatenation.
        string key = StringUtils.EncryptionByMD5(StringUtils.EncryptionByMD5(seqId + token + "CON_KEY_PLACEHOLDER") + "KEY_SUFFIX_PLACEHOLDER");
        // Only data is encrypted; seqId is sent in plain text so the reader can rebuild the key.
        return new JsonData { ["seqId"] = seqId, ["data"] = AesBase.AesEncryptor_Base64(json, key) }.ToJson();
    }

    [Fact]
    public void JsonScenesAndLoginBothWays()
    {
        TestHost.Reset();
        // sceneId holds JSON text, and the test checks that it comes back as the same string
        // instead of being parsed into an object.
        List<SceneBean> scenes = new List<SceneBean> { new SceneBean(JsonMapper.ToObject("{\"sceneName\":\"椅子\",\"sceneId\":\"{}\"}")) };
        List<SceneBean> back = JsonUtils.ParseSceneJson(JsonUtils.GetSceneJson(scenes));
        Assert.Equal("椅子", back[0].sceneName);
        Assert.Equal("{}", back[0].sceneId);
        // Both an empty list and null parse to an empty list, never to null.
        Assert.Empty(JsonUtils.ParseSceneJson(JsonUtils.GetSceneJson(new List<SceneBean>())));
        Assert.Empty(JsonUtils.ParseSceneJson(null));

        JsonData login = JsonMapper.ToObject(JsonUtils.GetLoginJson("13800000000", "pw"));
        Assert.Equal("13800000000", login["phone"].ToString());
        Assert.Equal("pw", login["pwd"].ToString());
        // The id 12345678901 is beyond the int range, so this checks that data.id is read as a
        // long.
        LoginResult ok = JsonUtils.ParseLoginResult("{\"msg\":\"ok\",\"status\":200,\"success\":true,\"data\":{\"nickName\":\"n\",\"headUrl\":\"h\",\"id\":12345678901}}");
        Assert.Equal(12345678901, ok.data.id);
        Assert.Equal("n", ok.data.nickName);
        // A refused login carries no data object, so data is null while msg is still read.
        LoginResult refused = JsonUtils.ParseLoginResult("{\"msg\":\"密码错误\",\"status\":401,\"success\":false}");
        Assert.Null(refused.data);
        Assert.Equal("密码错误", refused.msg);
    }

    [Fact]
    public void JsonServerRepliesAndNumbers()
    {
        TestHost.StartScene();
        // GetAssetBeanList decrypts with this token, while GetToken uses the seqId alone, matching
        // the null-token replies below.
        Constant.NETWORK_TOKEN = "tok";
        Assert.Equal("T1", JsonUtils.GetToken(Reply("{\"status\":1,\"id\":\"7\",\"token\":\"T1\"}", "1700000000", null)));
        // Status 0 gives an empty token rather than null.
        Assert.Equal(string.Empty, JsonUtils.GetToken(Reply("{\"status\":0}", "1700000000", null)));

        // Category lists are read from plain JSON, with the list under data.
        List<AssCategoryBean> categories = JsonUtils.GetAssetCategoryList("{\"status\":1,\"data\":{\"page\":1,\"size\":1,\"list\":[{\"id\":3,\"name\":\"人物\"}]}}");
        Assert.Equal("人物", categories[0].name);
        Assert.Null(JsonUtils.GetAssetCategoryList("{\"status\":0}"));
        List<AssetBean> assets = JsonUtils.GetAssetBeanList(Reply("{\"status\":1,\"page\":1,\"size\":1,\"list\":[{\"id\":9,\"name\":\"椅子\",\"url\":\"u\"}]}", "1700000001", "tok"));
        Assert.Equal(9, assets[0].id);
        Assert.Equal("u", assets[0].url);
        Assert.Null(JsonUtils.GetAssetBeanList(Reply("{\"status\":0}", "1700000001", "tok")));
        // A reply keyed with another token cannot be decrypted here and also gives null.
        Assert.Null(JsonUtils.GetAssetBeanList(Reply("{\"status\":1}", "1700000001", "other")));

        // With no argument, the message type is -1.
        Assert.Equal("{\"page\":1,\"type\":-1}", JsonUtils.GetMsgParameter());
        Assert.Equal("{\"page\":1,\"type\":2}", JsonUtils.GetMsgParameter(2));
        JsonData numbers = JsonMapper.ToObject("{\"i\":\"42\",\"l\":12345678901}");
        // GetInt accepts a number sent as a string, and GetLong reads a value beyond the int
        // range.
        Assert.Equal(42, JsonUtils.GetInt(numbers["i"]));
        Assert.Equal(12345678901, JsonUtils.GetLong(numbers["l"]));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void KeyCheckLogsCommandAndBackspace()
    {
        TestHost.Reset();
        // Testing logs each key on the frame it goes down.
        new GameObject("testing").AddComponent<Testing>();
        string log = TestHost.Output(() =>
        {
            EngineHost.KeyDown(KeyCode.LeftCommand);
            EngineHost.KeyDown(KeyCode.Backspace);
            EngineHost.Run(0.1f);
        });
        // Holding for 0.1 s is five frames, yet each key is logged only once and in the order
        // pressed.
        Assert.Equal("LeftCommand Down" + Environment.NewLine + "Backspace Down" + Environment.NewLine, log);
    }
}
