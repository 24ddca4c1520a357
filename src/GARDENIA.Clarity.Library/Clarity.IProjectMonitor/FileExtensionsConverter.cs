/*
 * Normalises a configured list of file extensions into two lowercase forms: a dotted form for
 * filtering (".rvt") and a wildcard form for directory searches ("*.rvt").
 */
namespace Clarity.IProjectMonitor
{
    using System.Collections.Generic;
    using System.Linq;

    public static class FileExtensionsConverter
    {
        /// <summary>
        /// Only the first entry decides whether a dot is prefixed, so all entries should share one
        /// style; ["RVT","nwc"] gives [".rvt",".nwc"], and a null or empty list gives [".rvt"].
        /// </summary>
        public static IList<string> GetFilterExtensions(IList<string> extList)
        {
            if (extList == null || extList.Count() == 0)
                return new List<string>() { ".rvt" };
            else if (extList.First().Contains("."))
                return extList.Select(s => s.ToLower() ?? "").ToList();
            else
                return extList.Select(s => "." + s.ToLower()).ToList();
        }

        public static IList<string> GetSearchExtensions(IList<string> extList)
        {
            if (extList == null || extList.Count() == 0)
                return new List<string>() { "*.rvt" };
            else if (extList.First().Contains("*."))
                return extList.Select(s => s.ToLower() ?? "").ToList();
            else
                return extList.Select(s => "*." + s.ToLower()).ToList();
        }
    }
}
