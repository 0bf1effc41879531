// Stand-in for UnityEngine.AssetBundle: art is not shipped, so a bundle file is a list of asset names, one a line.
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly string[] names;

        internal AssetBundle(string name, string list)
        {
            this.name = name;
            names = list.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string[] GetAllAssetNames()
        {
            return names;
        }

        /// <summary>A blank inactive GameObject named after the asset.</summary>
        public Object LoadAsset(string name)
        {
            return Resources.Placeholder(Path.GetFileNameWithoutExtension(name));
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }
}
