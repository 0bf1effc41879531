/*
 * Runs a script through Windows Script Host with no window and blocks until it finishes.
 */
using System;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// 开启了独立进程
/// </summary>
public class ProcessUtils : MonoBehaviour
{
    public static void RunScript(string arguments)
    {
        Process pro = new Process();
        pro.StartInfo.FileName = @"C:\WINDOWS\system32\wscript.exe";
        // Quotes inside the argument are removed and the whole value is wrapped in one pair of
        // quotes, so a path with spaces stays one argument. A null argument becomes "".
        pro.StartInfo.Arguments = "\"" + (arguments ?? string.Empty).Replace("\"", string.Empty) + "\"";
        pro.StartInfo.UseShellExecute = false;
        pro.StartInfo.RedirectStandardInput = false;
        pro.StartInfo.RedirectStandardOutput = false;
        pro.StartInfo.RedirectStandardError = false;
        pro.StartInfo.CreateNoWindow = true;
        pro.Start();
        // WaitForExit blocks the calling thread until the script ends.
        pro.WaitForExit();
        pro.Close();
        pro.Dispose();

    }

}
