/*
 * Takes a folder and optional extensions from the command line and builds a ProjectData whose
 * filter accepts only the matching extensions. It then searches the folder tree once per search
 * pattern and records each file that passes the filter as a FileDetails. Finally it prints each
 * file and a total count.
 */
namespace ListModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Clarity.IProjectMonitor;

    // Lists the models of a working folder as a monitor's first scan finds them.
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no folder argument, usage goes to standard error and the exit code is 1.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ListModels <folder> [extension ...]");
                return 1;
            }

            string folder = args[0];
            // Everything after the folder is an extension; the tests show an empty list falling
            // back to rvt.
            List<string> extensions = args.Skip(1).ToList();
            IList<string> filterExtensions = FileExtensionsConverter.GetFilterExtensions(extensions);
            // The filter lowercases each path's extension before the lookup, so "Model.RVT" passes
            // when ".rvt" is a filter extension.
            var project = new ProjectData(Path.GetFileName(folder), 0, "", folder, DateTime.MinValue, "", "",
                path => filterExtensions.Contains(Path.GetExtension(path).ToLower()),
                new List<FileDetails>(), null, extensions);

            // Each extension becomes a "*.ext" pattern, e.g. "RVT" gives "*.rvt", and every
            // pattern scans all subfolders.
            foreach (string pattern in FileExtensionsConverter.GetSearchExtensions(project.ValidExtensions))
            {
                foreach (string path in Directory.GetFiles(folder, pattern, SearchOption.AllDirectories))
                {
                    // PassesFilter narrows the pattern matches to the exact filter extensions.
                    if (!project.PassesFilter(path)) continue;
                    var file = new FileInfo(path);
                    project.Files.Add(new FileDetails
                    {
                        FullPath = path,
                        RelativePath = FileDetails.extractRelativePath(folder, path),
                        Size = file.Length,
                        LastModifiedDateTime = FileDetails.checkDateTimeRange(file.LastWriteTime, Console.WriteLine),
                    });
                }
            }

            // One tab-separated line per file: relative path, size in bytes, last-modified time.
            foreach (FileDetails model in project.Files)
                Console.WriteLine("{0}\t{1}\t{2}", model.RelativePath, model.Size, model.LastModifiedDateTime);
            Console.WriteLine("{0} model(s)", project.Files.Count);
            return 0;
        }
    }
}
