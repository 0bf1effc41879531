using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace SFB
{
    public class StandaloneFileBrowser
    {
        public static string SaveFilePanel(string title, string directory, string defaultName, ExtensionFilter[] extensions) { throw new System.NotImplementedException(); }
        public static string SaveFilePanel(string title, string directory, string defaultName, string extension) { throw new System.NotImplementedException(); }
        public static string[] OpenFilePanel(string title, string directory, ExtensionFilter[] extensions, bool multiselect) { throw new System.NotImplementedException(); }
        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect) { throw new System.NotImplementedException(); }
    }
}
