/*
 * Looks up UI strings from file-based "strings" resources in a RESOURCE_SUBFOLDER directory, under
 * the web application's Bin folder when an HTTP context exists and beside the assembly otherwise.
 * TryGet returns null when the lookup throws, while the indexer substitutes
 * SystemStrings.MissUIResource for empty, missing or failing lookups.
 */
using System.Text;
using System.Resources;
using System.Reflection;
using System.Web;
using System.IO;

namespace BPM.Resources
{
    public class UIStrings
    {
        private const string ResourceSubfolder = "RESOURCE_SUBFOLDER";

        protected ResourceManager _rm;

        public UIStrings()
        {
            string path = null;
            var context = HttpContext.Current;
            if (context == null)
            {
                var location = GetType().Assembly.Location;
                path = Path.GetDirectoryName(location);
            }
            else
            {
                path = Path.Combine(context.Request.PhysicalApplicationPath, @"Bin");
            }
            // Resource files named after the base name "strings" are read from that folder at
            // lookup time; null selects the default ResourceSet type.
            _rm = ResourceManager.CreateFileBasedResourceManager(@"strings", Path.Combine(path, ResourceSubfolder), null);
        }

        public string TryGet(string stringName)
        {
            try
            {
                return _rm.GetString(stringName);
            }
            catch
            {
                return null;
            }
        }

        public string this[string stringName]
        {
            get
            {
                try
                {
                    string value = _rm.GetString(stringName);
                    // An empty value is treated the same as a missing one.
                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                    else
                    {
                        return SystemStrings.MissUIResource;
                    }
                }
                catch
                {
                    return (string)SystemStrings.MissUIResource;
                }
            }
        }
    }
}
