/*
 * Holds one history entry of a model file: the file, user, full user name, date, comment and
 * version number. The version number is kept as text. Only FullUserName and File can be changed
 * after construction.
 */
using System;

namespace Clarity.IProjectMonitor
{
    public class ModelFileHistory
    {
        public string Comment { get; private set; }
        public string User { get; private set; }
        public string VersionNumber { get; private set; }
        public DateTime Date { get; private set; }
        public string FullUserName { get; set; }
        public string File { get; set; }

        public ModelFileHistory(string file, string user, string fullUserName, DateTime date, string comment, string version)
        {
            User = user;
            Date = date;
            VersionNumber = version;
            Comment = comment;
            FullUserName = fullUserName;
            File = file;
        }
    }
}
