/*
 * Looks up localized strings in file-based .resources files with the base name BPMStrings, in a
 * Resources folder under App_GlobalResources inside an ASP.NET request or beside the assembly
 * otherwise. Both indexers return an empty string for a missing key.
 */
using System.Reflection;
using System.Resources;
using System.IO;

namespace BPM.Resources
{
    public class BPMStrings
    {
        private ResourceManager _rm;
        public BPMStrings()
        {
            string path = null;

            // Outside a request HttpContext.Current is null, so the assembly's own directory is
            // used instead.
            if (System.Web.HttpContext.Current != null)
                path = Path.Combine(System.Web.HttpContext.Current.Request.PhysicalApplicationPath, "App_GlobalResources");
            else
                path = Path.GetDirectoryName(this.GetType().Assembly.Location);

            _rm = ResourceManager.CreateFileBasedResourceManager("BPMStrings", Path.Combine(path, "Resources"), null);
        }

        public string this[string stringName]
        {
            get
            {
                try
                {
                    string resource = _rm.GetString(stringName);

                    if (resource != null)
                        return resource;
                    else
                        return string.Empty;
                }
                catch
                {
                    // When the lookup throws, this indexer returns a fallback message, whereas the
                    // exception-type indexer returns null.
                    return SystemStrings.MissUIResource;
                }
            }
        }

        public string this[BPMExceptionType expType]
        {
            get
            {
                try
                {
                    // The enum member's name serves as the resource key.
                    string resource = _rm.GetString(expType.ToString());

                    if (resource != null)
                        return resource;
                    else
                        return string.Empty;
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
