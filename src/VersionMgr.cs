using System;

/// <summary>
/// The version of this build.
/// </summary>
public class VersionMgr : MonoSingleton<VersionMgr>
{
    private const int VERSION_CODE = 100;
    private const string VERSION_NAME = "1.0.0";
    private const string PKG_NAME = "Program";

    public int getVersionCode()
    {
        return VERSION_CODE;
    }

    public string getVersionName()
    {
        return VERSION_NAME;
    }

    /// <summary>
    /// The platform the program runs on.
    /// </summary>
    public string getOS()
    {
        return Environment.OSVersion.Platform.ToString();
    }

    public string getPkgName()
    {
        return PKG_NAME;
    }
}
