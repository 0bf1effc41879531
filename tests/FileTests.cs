/*
 * Exercises the file helpers on disk under TestHost.PersistentPath: capture images saved plain or
 * AES-encrypted and loaded back, file and folder helpers, sprite loading through a coroutine, zip
 * extraction, HTTP downloads from a local server, the log file and the file dialogs. Each test
 * starts with TestHost.Reset. Download callbacks are not tied to engine frames, so those tests
 * block on a ManualResetEvent with a real-time timeout instead of stepping frames. Failure paths
 * are checked by capturing log output with Output and asserting that callbacks never ran or that
 * results stayed unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Tools;
using UnityEngine;
using Xunit;
using static TestHost;

/// <summary>
/// Captures, file helpers, unzip, download, log file, file dialogs.
/// </summary>
public class FileTests
{
    /// <summary>A solid red sprite of w x h.</summary>
    internal static Sprite RedSprite(int w, int h)
    {
        Texture2D t = new Texture2D(w, h);
        // ConvertAll over a new array only supplies w × h slots, and each one is replaced by red.
        t.SetPixels(Array.ConvertAll(new Color[w * h], c => Color.red));
        return Sprite.Create(t, new Rect(0, 0, w, h), Vector2.zero);
    }

    static void AssertRed(Texture2D t, int w, int h)
    {
        Assert.Equal(w, t.width);
        Assert.Equal(h, t.height);
        // Only the centre pixel is checked, with loose bounds, because JPEG encoding shifts
        // colours slightly.
        Color c = t.GetPixel(w / 2, h / 2);
        Assert.True(c.r > 0.9f && c.g < 0.1f && c.b < 0.1f);
    }

    [Fact]
    public void CaptureIsSavedEncryptedAndLoadsBack()
    {
        TestHost.Reset();
        // Saving encrypted writes shot.tds as text under CATCHPATH_CAPTURE.
        FileUtils.SaveCaptureImage(RedSprite(8, 6), "shot", 8, 6, true);

        string saved = File.ReadAllText(Constant.CATCHPATH_CAPTURE + "shot.tds");
        // The file does not start with /9j/, how Base64 of a JPEG begins, but its AES-decrypted
        // text does, so the file holds encrypted Base64 of the JPEG.
        Assert.False(saved.StartsWith("/9j/"));
        Assert.StartsWith("/9j/", StringUtils.AESDncrypt(saved));
        AssertRed(FileUtils.LoadQuickFileImageByIO("shot.tds", 8, 6), 8, 6);

        // Saving again under the same name replaces the file, so the 4 × 4 load finds the new
        // size.
        FileUtils.SaveCaptureImage(RedSprite(4, 4), "shot", 4, 4, true);
        AssertRed(FileUtils.LoadQuickFileImageByIO("shot.tds", 4, 4), 4, 4);
    }

    [Fact]
    public void CaptureFormsAndMissingFile()
    {
        TestHost.Reset();
        byte[] jpg = RedSprite(4, 4).texture.EncodeToJPG();
        // Unencrypted saving writes the JPEG bytes unchanged to plain.jpg.
        FileUtils.SaveCaptureImage(jpg, "plain", 4, 4, false);
        Assert.Equal(jpg, File.ReadAllBytes(Constant.CATCHPATH_CAPTURE + "plain.jpg"));
        AssertRed(FileUtils.LoadQuickFileImageByIO("plain.jpg", 4, 4), 4, 4);
        // LoadQuickFileImageByIO takes a name under CATCHPATH_CAPTURE, while LoadCloth takes a
        // full path.
        AssertRed(FileUtils.LoadCloth(Constant.CATCHPATH_CAPTURE + "plain.jpg", 4, 4), 4, 4);

        Directory.CreateDirectory(Constant.CATCHPATH_CAPTUREALL);
        // SaveImage takes the full path and the encryption flag; LoadStoryEdiotrQuickFileImageByIO
        // reads names under CATCHPATH_CAPTUREALL in both forms.
        FileUtils.SaveImage(jpg, Constant.CATCHPATH_CAPTUREALL + "all.tds", 4, 4, true);
        FileUtils.SaveImage(jpg, Constant.CATCHPATH_CAPTUREALL + "all.jpg", 4, 4, false);
        AssertRed(FileUtils.LoadStoryEdiotrQuickFileImageByIO("all.tds", 4, 4), 4, 4);
        AssertRed(FileUtils.LoadStoryEdiotrQuickFileImageByIO("all.jpg", 4, 4), 4, 4);

        // Starting with a non-null texture shows that a missing file really yields null; the log
        // names the full path that was tried.
        Texture2D missing = new Texture2D(1, 1);
        string log = Output(() => missing = FileUtils.LoadQuickFileImageByIO("none.tds", 4, 4));
        Assert.Null(missing);
        Assert.Contains("文件不存在，请检查文件路径" + Constant.CATCHPATH_CAPTURE + "none.tds", log);
    }

    [Fact]
    public void PictureCacheDecryptsAndFilterEncrypts()
    {
        TestHost.Reset();
        byte[] jpg = RedSprite(4, 4).texture.EncodeToJPG();
        FileUtils.SaveCaptureImage(jpg, "c", 4, 4, true);
        string tds = Constant.CATCHPATH_CAPTURE + "c.tds";
        string copy = Constant.CATCHPATH_CAPTURE + "c.jpg";
        // PictureCache decrypts the .tds into the original JPEG bytes at the copy path.
        QuickPictureAes.PictureCache(tds, copy);
        Assert.Equal(jpg, File.ReadAllBytes(copy));

        string base64 = null;
        // GetPictureCacheBytes reads the decrypted copy and hands its Base64 to the callback.
        QuickPictureAes.GetPictureCacheBytes(copy, tds, s => base64 = s);
        Assert.Equal(Convert.ToBase64String(jpg), base64);
        bool called = false;
        // Even with a null MonoBehaviour, FilterStartCoroutine has written f.tds and called back
        // by the time it returns, and f.tds decrypts to the same JPEG.
        QuickPictureAes.FilterStartCoroutine(null, base64, Constant.CATCHPATH_CAPTURE + "f.tds", () => called = true);
        Assert.True(called);
        Assert.Equal(jpg, QuickPictureAes.ShotPictureAESDncrypt(Constant.CATCHPATH_CAPTURE + "f.tds"));

        // A missing source makes no copy. A missing copy logs a message and never calls back,
        // since the callback would have cleared base64.
        QuickPictureAes.PictureCache(tds + "x", copy + "x");
        Assert.False(File.Exists(copy + "x"));
        string log = Output(() => QuickPictureAes.GetPictureCacheBytes(copy + "x", tds, s => base64 = null));
        Assert.NotNull(base64);
        Assert.Contains("请求服务返回图片为null", log);
    }

    [Fact]
    public void FileHelpersCreateCopyReadDelete()
    {
        TestHost.Reset();
        string dir = TestHost.PersistentPath + "/files/";
        Assert.True(FileUtils.CreateFolder(dir));
        Assert.True(FileUtils.IsFolderExist(dir));
        Assert.True(FileUtils.CreateFile(dir + "a.bin"));
        // SaveFile reports success as 1.
        Assert.Equal(1, FileUtils.SaveFile(new byte[] { 1, 2, 3 }, dir + "a.bin"));
        Assert.True(FileUtils.CopyFile(dir + "a.bin", dir + "b.bin"));
        Assert.Equal(new byte[] { 1, 2, 3 }, FileUtils.FileToBytes(dir + "b.bin"));
        Assert.True(FileUtils.IsFileExist("file://" + dir + "b.bin"));
        Assert.True(FileUtils.DelteFile(dir + "b.bin"));
        Assert.False(FileUtils.IsFileExist(dir + "b.bin"));
        // DeleteFolder removes the contents but keeps the folder itself, which
        // GetFileSystemEntries needs in order to succeed.
        FileUtils.DeleteFolder(dir);
        Assert.Empty(Directory.GetFileSystemEntries(dir));
    }

    [Fact]
    public void FileHelpersRefuseAndReplace()
    {
        TestHost.Reset();
        string dir = TestHost.PersistentPath + "/";
        File.WriteAllBytes(dir + "a.bin", new byte[] { 1, 2, 3, 4 });
        File.WriteAllBytes(dir + "b.bin", new byte[] { 9 });
        // Each helper returns false when its target already exists or its source is missing, and
        // the refused copy leaves b.bin untouched.
        Assert.False(FileUtils.CreateFolder(dir));
        Assert.False(FileUtils.CreateFile(dir + "a.bin"));
        Assert.False(FileUtils.CopyFile(dir + "a.bin", dir + "b.bin"));
        Assert.False(FileUtils.CopyFile(dir + "none.bin", dir + "c.bin"));
        Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(dir + "b.bin"));
        Assert.False(FileUtils.DelteFile(dir + "none.bin"));
        Assert.Null(FileUtils.FileToBytes(dir + "none.bin"));

        // SaveFile overwrites and truncates: four bytes become two.
        FileUtils.SaveFile(new byte[] { 7, 7 }, dir + "a.bin");
        Assert.Equal(new byte[] { 7, 7 }, File.ReadAllBytes(dir + "a.bin"));

        Directory.CreateDirectory(dir + "tree/a/b");
        File.WriteAllText(dir + "tree/a/b/c.txt", "c");
        // Nested folders and their files are removed too.
        FileUtils.DeleteFolder(dir + "tree");
        Assert.Empty(Directory.GetFileSystemEntries(dir + "tree"));
    }

    [Fact]
    public void LoadPictureGivesSpriteOfFile()
    {
        TestHost.Reset();
        string png = TestHost.PersistentPath + "/p.png";
        File.WriteAllBytes(png, RedSprite(5, 3).texture.EncodeToPNG());
        // Loom serves as the MonoBehaviour that runs loadPicture's coroutine; one frame is enough
        // for a local file.
        MonoBehaviour mono = new GameObject("mono").AddComponent<Loom>();
        Sprite sprite = null;
        FileUtils.loadPicture(mono, "file:///" + png, s => sprite = s);
        EngineHost.Frame();
        AssertRed(sprite.texture, 5, 3);

        string log = Output(() =>
        {
            // A bad path logs the path and skips the callback, which would have cleared sprite.
            FileUtils.loadPicture(mono, "file:///" + png + "x", s => sprite = null);
            EngineHost.Frame();
        });
        Assert.NotNull(sprite);
        Assert.Contains("p.pngx", log);
    }

    [Fact]
    public void UnzipCopiesAndExtractsSkippingEntriesOutside()
    {
        TestHost.Reset();
        string source = TestHost.PersistentPath + "/zips";
        string target = TestHost.PersistentPath + "/out";
        Directory.CreateDirectory(source);
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(source + "/pkg.zip")))
        {
            // ../evil.txt points outside the target, and the extractor must not write it into the
            // parent folder.
            foreach (string name in new[] { "a.txt", "sub/b.txt", "../evil.txt" })
            {
                zip.PutNextEntry(new ZipEntry(name));
                byte[] text = Encoding.UTF8.GetBytes("text of " + name);
                zip.Write(text, 0, text.Length);
            }
        }

        // DecompressionZip copies pkg.zip into the target and extracts it there; Run(0.2f) steps
        // frames so it can finish.
        new GameObject("zip").AddComponent<MangeZip>().DecompressionZip(source, target, "pkg.zip");
        EngineHost.Run(0.2f);

        Assert.Equal(File.ReadAllBytes(source + "/pkg.zip"), File.ReadAllBytes(target + "/pkg.zip"));
        Assert.Equal("text of a.txt", File.ReadAllText(target + "/a.txt"));
        Assert.Equal("text of sub/b.txt", File.ReadAllText(target + "/sub/b.txt"));
        Assert.False(File.Exists(TestHost.PersistentPath + "/evil.txt"));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>Waits (real time) for a download callback.</summary>
    static string Await(ManualResetEvent done, Func<string> result)
    {
        // Ten seconds of real time, because the download callback does not wait on engine frames.
        Assert.True(done.WaitOne(10000));
        return result();
    }

    [Fact]
    public void DownloadSavesFileWithProgressAndCallback()
    {
        TestHost.Reset();
        StandInServer server = TestHost.StartServer();
        string dir = TestHost.PersistentPath + "/dl";
        HttpDownLoad http = new HttpDownLoad();
        ManualResetEvent done = new ManualResetEvent(false);
        string path = null;
        // The file is saved under dir with the name taken from the URL.
        http.DownLoad(server.BaseUrl + "files/boy.ab", dir, p => { path = p; done.Set(); });

        Assert.Equal(dir + "/boy.ab", Await(done, () => path));
        Assert.Equal(server.Catalogue["files"]["boy.ab"].ToString(), File.ReadAllText(path));
        // After the callback, progress is 1 and isDone is set.
        Assert.Equal(1f, http.progress);
        Assert.True(http.isDone);
    }

    [Fact]
    public void DownloadOfMissingFileAfterADoneOneReportsNothingAndFreesTheFile()
    {
        TestHost.Reset();
        StandInServer server = TestHost.StartServer();
        string dir = TestHost.PersistentPath + "/dl";
        HttpDownLoad http = new HttpDownLoad();
        ManualResetEvent done = new ManualResetEvent(false);
        http.DownLoad(server.BaseUrl + "files/boy.ab", dir, p => done.Set());
        Assert.True(done.WaitOne(10000));
        done.Reset();

        // Starting a new download resets isDone and progress at once, before any reply arrives.
        http.DownLoad(server.BaseUrl + "files/none.ab", dir, p => done.Set());
        Assert.False(http.isDone);
        Assert.Equal(0f, http.progress);
        // The overload with an extra int hands that value back as the callback's second argument.
        http.DownLoad(server.BaseUrl + "files/none2.ab", dir, 7, (p, b) => done.Set());

        // Neither missing file produces a callback within a second.
        Assert.False(done.WaitOne(1000));
        Assert.False(http.isDone);
        // Opening each file with FileShare.None shows that it exists and that no handle to it is
        // still open; either failure would throw.
        File.Open(dir + "/none.ab", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        File.Open(dir + "/none2.ab", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    [Fact]
    public void DownloadResumesWithRangeAndCloseStops()
    {
        TestHost.Reset();
        StandInServer server = TestHost.StartServer();
        string dir = TestHost.PersistentPath + "/dl";
        string whole = server.Catalogue["files"]["chair.ab"].ToString();
        Directory.CreateDirectory(dir);
        // part.ab holds the first five characters of chair.ab.
        File.WriteAllText(dir + "/part.ab", whole.Substring(0, 5));
        HttpDownLoad http = new HttpDownLoad();
        ManualResetEvent done = new ManualResetEvent(false);
        string path = null;

        http.DownLoad(server.BaseUrl + "files/chair.ab", dir, "part.ab", p => { path = p; done.Set(); });
        // Close right after starting stops the download: no callback comes and part.ab is
        // unchanged.
        http.Close();
        Assert.False(done.WaitOne(1000));
        Assert.Equal(whole.Substring(0, 5), File.ReadAllText(dir + "/part.ab"));

        // Started again, the download completes part.ab to the whole of chair.ab.
        http.DownLoad(server.BaseUrl + "files/chair.ab", dir, "part.ab", p => { path = p; done.Set(); });
        Assert.Equal(whole, File.ReadAllText(Await(done, () => path)));

        done.Reset();
        int bean = 0;
        // Without a file name the download goes to chair.ab, and 7 comes back as the second
        // argument.
        http.DownLoad(server.BaseUrl + "files/chair.ab", dir, 7, (p, b) => { path = p; bean = b; done.Set(); });
        Assert.Equal(dir + "/chair.ab", Await(done, () => path));
        Assert.Equal(7, bean);
        Assert.Equal(whole, File.ReadAllText(path));
    }

    [Fact]
    public void LogAppendsEntriesCreatingTheFile()
    {
        TestHost.Reset();
        // Each Log call appends one entry of CRLF-ended lines in a fixed order (type, script name,
        // line number, stack trace); the first call creates the file.
        LogOutput.Log("trace one", "Script.cs", "12");
        LogOutput.Log("trace two", "Other.cs", "34");
        string log = File.ReadAllText(PublicAttribute.logPath);
        Assert.Contains("[type]:Log\r\n[script name]:Script.cs\r\n[line number]:12\r\n[stack trace]:trace one\r\n", log);
        Assert.Contains("[script name]:Other.cs\r\n[line number]:34\r\n[stack trace]:trace two\r\n", log);
    }

    [Fact]
    public void FileDialogsAnswerThroughTheBrowser()
    {
        TestHost.Reset();
        string cwd = Directory.GetCurrentDirectory();
        // The files are written relative to the current directory, which is switched to
        // PersistentPath for the dialogs and switched back before any assert can fail.
        Directory.SetCurrentDirectory(TestHost.PersistentPath);
        foreach (string name in new[] { "a.png", "b.jpg", "c.txt" })
        {
            File.WriteAllText(name, name);
        }
        OpenFileMono open = new OpenFileMono();
        // OpenFile with one extension returns only a.png; OpenFiles with a title plus png and jpg
        // returns a.png and b.jpg, never c.txt.
        string[] png = open.OpenFile("png");
        string[] images = open.OpenFiles("图片", "png", "jpg");
        Directory.SetCurrentDirectory(cwd);

        Assert.Equal(new[] { "a.png" }, Array.ConvertAll(png, Path.GetFileName));
        Assert.Equal(new[] { "a.png", "b.jpg" }, Array.ConvertAll(images, Path.GetFileName));
        // Both SaveFile overloads join the directory, the name and the extension into /d/n.sb.
        Assert.Equal(Path.Combine("/d", "n.sb"), open.SaveFile("/d", "n", "sb"));
        Assert.Equal(Path.Combine("/d", "n.sb"), open.SaveFile("保存", "/d", "n", new[] { new SFB.ExtensionFilter("", "sb") }));
    }
}
