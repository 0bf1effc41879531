// Stands in for StandaloneFileBrowser's ExtensionFilter: a named list of file extensions (without the dot).
namespace SFB
{
    public struct ExtensionFilter
    {
        public string[] Extensions;

        public ExtensionFilter(string filterName, params string[] filterExtensions)
        {
            Extensions = filterExtensions;
        }
    }
}
