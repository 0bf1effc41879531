/*
 * Wraps StandaloneFileBrowser so callers can show native open and save dialogs with a title and
 * file filter and get the chosen paths back.
 */
using UnityEngine;
using UnityEngine.UI;
using SFB;

/// <summary>
/// 打开或者保存文件
/// </summary>
public class OpenFileMono
{
    public OpenFileMono() { }

    /// <summary>
    /// 打开文件
    /// </summary>
    public string[] OpenFile(string extension, string name = "打开文件")
    {
        // Multiselect is on and the start directory is empty. The result holds one path per chosen
        // file.
        return StandaloneFileBrowser.OpenFilePanel(name, string.Empty, extension, true);
    }

    /// <summary>
    /// 打开文件
    /// </summary>
    public string[] OpenFiles(string filterName, string extension, string extension1, string name = "打开文件", bool isChoice = true)
    {
        // A single filter named by filterName that accepts both extensions.
        ExtensionFilter[] extensions = new[] {
            new ExtensionFilter(filterName, extension, extension1)
        };
        // isChoice is passed through as the multiselect flag.
        return StandaloneFileBrowser.OpenFilePanel(name, string.Empty, extensions, isChoice);
    }

    /// <summary>
    /// 保存文件
    /// </summary>
    public string SaveFile(string directory, string fileName, string extension, string name = "保存文件")
    {
        return StandaloneFileBrowser.SaveFilePanel(name, directory, fileName, extension);
    }

    /// <summary>
    /// The same save dialog with a caller-built filter list. Here the title is the first parameter,
    /// unlike the other SaveFile overload.
    /// </summary>
    public string SaveFile(string name, string directory, string fileName, SFB.ExtensionFilter[] extensions)
    {
        return StandaloneFileBrowser.SaveFilePanel(name, directory, fileName, extensions);
    }
}
