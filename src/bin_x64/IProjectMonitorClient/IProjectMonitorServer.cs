/*
 * Defines a project monitor contract: settings go in through Initialize, and Crawl checks one
 * ProjectData at a time, filling a ProjectChanges passed by reference.
 */
namespace Clarity.IProjectMonitor
{
    public interface IProjMonitor
    {
        bool HasWatchEvents { get; }
        double CrawlInterval { get; set; }
        string DatabaseProjectLookup { get; }
        bool UseParallelProjectScan { get; set; }
        string Name { get; }
        bool AllProjectIsOneRevitVersion { get; }

        bool Initialize(System.Collections.Generic.IList<SettingValues> settings);
        bool CollectUserChangeHistory { get; set; }
        bool Crawl(ProjectData pdata, ref ProjectChanges changes);
    }
}
