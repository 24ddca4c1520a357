namespace Clarity.IProjectMonitor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    // basic information identifying a project.  This is provided by the user through the tool duing the call to attach to the DS and project monitoring
    public class ProjectData
    {
        private Func<string, bool> _testFileAgainstFilters;

        /// <summary>
        /// Leaves ValidExtensions, ExternalDataSource and AdditionalWorkingFolders null,
        /// RevitVersion empty and VersionNumber 0. The files list is stored by reference.
        /// </summary>
        public ProjectData(string name, int id, string externalProjectId, string workingDir, DateTime lastScan,
            Func<string, bool> filterMethod, List<FileDetails> files)
        {
            ProjectId = id;
            ProjectName = name;
            ExternalProjectId = externalProjectId;
            Files = files;
            RevitVersion = "";
            WorkingDirectory = workingDir;
            VersionNumber = 0;
            _testFileAgainstFilters = filterMethod;
            LastScan = lastScan;
        }

        /// <summary>
        /// Chains to the basic constructor, then overrides RevitVersion. A null validExt falls back
        /// to "rvt" without a dot, the form FileExtensionsConverter expands to ".rvt" or "*.rvt".
        /// </summary>
        public ProjectData(string name, int id, string externalProjectId,
            string workingDir, DateTime lastScan, string extDataSource, string revitVersion,
            Func<string, bool> filterMethod, List<FileDetails> files, List<string> additionalFolder, IList<string> validExt)
            : this(name, id, externalProjectId, workingDir, lastScan, filterMethod, files)
        {
            RevitVersion = revitVersion;
            ExternalDataSource = extDataSource;
            VersionNumber = 0;
            _testFileAgainstFilters = filterMethod;
            AdditionalWorkingFolders = additionalFolder;
            if (validExt != null)
                ValidExtensions = validExt;
            else
                ValidExtensions = new List<string> { "rvt" };
        }

        public int ProjectId { get; private set; }

        // the name of the project in the DS.  This does not have to be unique
        public string ProjectName { get; private set; }

        // the fully qualified path to the working directory
        public string WorkingDirectory { get; private set; }

        // not a full path to the ds.
        // this is a helper field used by the particular project monitor to be able to construct a reference
        // to the proper external DS because the project data can be sent to the server without a DS path.
        public string ExternalDataSource { get; private set; }

        public List<string> AdditionalWorkingFolders { get; private set; }

        public DateTime LastScan { get; private set; }

        public IList<string> ValidExtensions { get; private set; }

        public string RevitVersion { get; private set; }

        public int VersionNumber { get; private set; }
        public bool Recurse { get; set; }

        // if true, then the version number of the files in this project will always be 1 unless otherwise
        // modified by an external source.
        public bool ForceFileVersion { get; set; }

        // the hash code of the file filters.  This is used to determine if the file filters have changed since the last
        // time this project was scanned and the clarity server needs to try to find changes by comparing results from
        // previous filters against new filters.
        public int FileFilterHash { get; set; }

        // do any outside testing of files here.  Basically the server uses this "public bool testFilePath(string file)" thing
        public bool PassesFilter(string file)
        {
            // With no filter, every file passes.
            if (_testFileAgainstFilters == null) return true;
            return _testFileAgainstFilters(file);
        }

        // use this to store the current state of the files being monitored.  This is only used local and not sent with 
        // the requests back to the server.
        public List<FileDetails> Files { get; private set; }
        public string ExternalProjectId { get; set; }
        public IDictionary<string, string> Settings { get; set; }

        /// <summary>
        /// An empty name never matches, and an empty working directory matches every name. Example:
        /// "\Proj\Models\" matches both "Proj/Models/a.rvt" and "Proj\Models\a.rvt".
        /// </summary>
        public bool IsInTheWorkingDirectory(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (string.IsNullOrEmpty(WorkingDirectory)) return true;

            // Strips outer separators and builds both slash forms so names in either style match.
            string workingDirectoryForwardSlash = WorkingDirectory.TrimStart('/', '\\').TrimEnd('/', '\\').Replace('\\', '/');
            string workingDirectoryBackwardSlash = workingDirectoryForwardSlash.Replace('/', '\\');

            if (name.StartsWith(workingDirectoryForwardSlash))
            {
                return true;
            }
            else if (name.StartsWith(workingDirectoryBackwardSlash))
            {
                return true;
            }
            return false;
        }
    }
}
