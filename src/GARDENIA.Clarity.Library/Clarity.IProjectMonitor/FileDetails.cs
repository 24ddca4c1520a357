/*
 * Describes one monitored model file and holds static helpers for it. getFileViewableUrn builds a
 * viewer URN from a file id, version and region. extractRelativePath turns a full path into one
 * relative to the project working folder. checkDateTimeRange clamps a modified time into the range
 * a SQL datetime column accepts. The copy constructor carries over identity, version and
 * last-modified fields but resets RenamedFullPath and ViewableUrn to empty. It does not copy
 * ModelType, ProjectPath, FullPath or Size.
 */
namespace Clarity.IProjectMonitor
{
    using System;
    using System.Data.SqlTypes;

    public class FileDetails
    {
        // this isn't passed from the server.  THis data is used just for local comparisons to see what has changed to send back.
        public DateTime? LastModifiedDateTime { get; set; }
        public string LastModifiedBy { get; set; }
        public string RelativePath { get; set; }
        public string RevitVersion { get; set; }
        public int VersionNumber { get; set; }
        public string RevitBuild { get; set; }
        public string ExternalId { get; set; }
        public int Id { get; set; }
        public string ModelType { get; set; }
        public string ProjectPath { get; set; }

        public string RenamedFullPath { get; set; }
        public string FullPath { get; set; }

        /// <summary>
        /// Returns null when id is empty or version is below 1. An empty region, or "US" in any
        /// case, selects "prod" and any other region selects "emea"; for example id "abc", version
        /// 3, region "eu" gives "urn:adsk.wipemea:fs.file:vf.abc?version=3".
        /// </summary>
        public static string getFileViewableUrn(string id, int version, string region)
        {
            if (string.IsNullOrEmpty(id)) return null;
            if (version < 1) return null;

            string urnloc = "prod";
            if (!string.IsNullOrEmpty(region))
                urnloc = (region.ToUpper() == "US" ? "prod" : "emea");
            return string.Format("urn:adsk.wip{0}:fs.file:vf.{1}?version={2}", urnloc, id, version);
        }

        public long Size { get; set; }

        public string ViewableUrn { get; set; }

        public FileDetails(FileDetails fd)
        {
            LastModifiedBy = fd.LastModifiedBy;
            LastModifiedDateTime = fd.LastModifiedDateTime;
            RelativePath = fd.RelativePath;
            RevitVersion = fd.RevitVersion;
            RevitBuild = fd.RevitBuild;
            ExternalId = fd.ExternalId;
            Id = fd.Id;
            VersionNumber = fd.VersionNumber;
            RenamedFullPath = "";
            ViewableUrn = "";
        }

        /// <summary>
        /// Defaults mark unknown data: Revit version and build are "UNKNOWN", Id is -1,
        /// VersionNumber starts at 1 and there is no modified time.
        /// </summary>
        public FileDetails()
        {
            LastModifiedBy = "";
            LastModifiedDateTime = null;
            RelativePath = "";
            RevitVersion = "UNKNOWN";
            RevitBuild = "UNKNOWN";
            ExternalId = "";
            Id = -1;
            VersionNumber = 1;
            RenamedFullPath = "";
            ViewableUrn = "";
        }

        /// <summary>
        /// Compares the prefix without regard to case against the trimmed folder and throws if it
        /// does not match. Exactly one leading slash or backslash is then removed, so folder
        /// "C:\Proj " and path "C:\Proj\A\m.rvt" give "A\m.rvt".
        /// </summary>
        public static string extractRelativePath(string projWorkingFolder, string fullPath)
        {
            if (fullPath.ToUpper().StartsWith(projWorkingFolder.Trim().ToUpper()) == false)
                throw new ApplicationException("Model Path: " + fullPath + " does not fall within project working folder: " + projWorkingFolder);

            string relPath = fullPath.Substring(projWorkingFolder.Trim().Length);
            if (relPath.StartsWith("\\") || relPath.StartsWith("/"))
            {
                relPath = relPath.Substring(1);
            }

            return relPath;
        }

        /// <summary>
        /// A null input makes .Value throw, which the catch turns into the SQL minimum. An
        /// out-of-range value is also logged and replaced by that minimum, so the caller always
        /// gets a storable value.
        /// </summary>
        public static DateTime checkDateTimeRange(DateTime? lastModifiedDateTime, Action<string> log)
        {
            DateTime maxDateTime = new DateTime(9999, 12, 31, 11, 59, 59);
            DateTime minDateTime = SqlDateTime.MinValue.Value;

            try
            {
                DateTime timeToCheck = lastModifiedDateTime.Value;
                if (timeToCheck > maxDateTime || timeToCheck < minDateTime)
                {
                    log("Date range for updated time is invalid: " + timeToCheck.ToShortDateString() + " setting to min value required by SQL.");
                    return SqlDateTime.MinValue.Value;
                }

                return timeToCheck;
            }
            catch (Exception ex)
            {
                log("Date Range Exception: " + ex.Message + ".  Setting to minimum sql date.");
                return SqlDateTime.MinValue.Value;
            }
        }
    }
}
