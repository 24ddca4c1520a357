/*
 * Gathers connection setting keys, the crawl interval in minutes and the data source naming
 * format. It also declares the event arguments that carry a ProjectChanges set to event handlers.
 */
namespace Clarity.IProjectMonitor
{
    using System;

    public static class ProjectWiseMonitoringConsts
    {
        public const string Server = "Server";
        public const string Database = "Database";
        public const string UserName = "Username";
        public const string Password = "Password";

        public const double CrawlInterval = 15.0; // do a crawl every x minutes
        /// <summary>
        /// Joins with a colon, so server "srv" and data source "ds1" give "srv:ds1".
        /// </summary>
        public static string FormatDSName(string server, string ds)
        {
            return server + ":" + ds;
        }
    }

    public class ProjectMonitorEventArgs : EventArgs
    {
        public ProjectChanges projChanges;

        public ProjectMonitorEventArgs(ProjectChanges pc)
        {
            projChanges = pc;
        }
    }
}
