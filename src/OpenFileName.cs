/*
 * Mirrors the Win32 OPENFILENAME structure passed to GetSaveFileName. LayoutKind.Sequential keeps
 * the fields in declaration order so they line up with the native layout, and CharSet.Auto
 * marshals the strings as Unicode on Windows. Win32 expects structSize to hold the structure's
 * marshalled size before the call.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Win32 OPENFILENAME
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public class OpenFileName
{
    public int structSize;
    public IntPtr dlgOwner;
    public IntPtr instance;
    public string filter;
    public string customFilter;
    public int maxCustFilter;
    public int filterIndex;
    public string file;
    public int maxFile;
    public string fileTitle;
    public int maxFileTitle;
    public string initialDir;
    public string title;
    public int flags;
    public short fileOffset;
    public short fileExtension;
    public string defExt;
    public IntPtr custData;
    public IntPtr hook;
    public string templateName;
    public IntPtr reservedPtr;
    public int reservedInt;
    public int flagsEx;
}
