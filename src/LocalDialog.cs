/*
 * Declares the Windows comdlg32 GetSaveFileName call. It shows a save dialog described by the
 * OpenFileName passed in and returns false when the user cancels or the call fails.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Windows 通用文件对话框
/// </summary>
public class LocalDialog
{
    [DllImport("Comdlg32.dll", SetLastError = true, ThrowOnUnmappableChar = true, CharSet = CharSet.Auto)]
    public static extern bool GetSaveFileName([In, Out] OpenFileName ofn);
}
