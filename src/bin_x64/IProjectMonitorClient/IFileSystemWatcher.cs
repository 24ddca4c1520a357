namespace Clarity.IProjectMonitor 
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Interface to project file system watcher
    /// </summary>
    public interface IFileSystemWatcher
    {
        event EventHandler DatabaseChanged;
        int WatchCount { get; }
        /// <summary>
        /// newOrChangedProjects is optional and is null when the caller omits it.
        /// </summary>
        bool CheckProjectFileWatches(List<ProjectData> projects, List<int> newOrChangedProjects = null);
    }
}
