/*
 * xUnit facts pin the behaviour of the library's helpers. They cover extension conversion,
 * ProjectData filtering, working-directory checks, relative paths, viewable URNs, SQL date
 * clamping and data-source names. Each test calls the helpers directly, and the Project helper
 * builds a ProjectData that varies only the filter and the working directory.
 */
namespace Clarity.IProjectMonitor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using Xunit;

    public class LibraryTests
    {
        [Fact]
        public void ExtensionListsDefaultToRvtAndGetTheirPrefix()
        {
            // A null or empty list falls back to rvt, and entries are lowercased. A leading dot or
            // "*." is added only once, e.g. ".rfa" stays ".rfa" and "*.rfa" stays "*.rfa".
            Assert.Equal(new[] { ".rvt" }, FileExtensionsConverter.GetFilterExtensions(null));
            Assert.Equal(new[] { "*.rvt" }, FileExtensionsConverter.GetSearchExtensions(new List<string>()));
            Assert.Equal(new[] { ".rvt", ".rfa" }, FileExtensionsConverter.GetFilterExtensions(new[] { "RVT", "rfa" }));
            Assert.Equal(new[] { "*.rvt", "*.rfa" }, FileExtensionsConverter.GetSearchExtensions(new[] { "RVT", "rfa" }));
            Assert.Equal(new[] { ".rfa" }, FileExtensionsConverter.GetFilterExtensions(new[] { ".rfa" }));
            Assert.Equal(new[] { "*.rfa" }, FileExtensionsConverter.GetSearchExtensions(new[] { "*.rfa" }));
        }

        [Fact]
        public void ProjectScopeFollowsFilterAndWorkingDirectory()
        {
            // A null filter lets every path through.
            Assert.True(Project(null, "/Projects/Alpha/").PassesFilter("any.txt"));
            ProjectData project = Project(f => f.EndsWith(".rvt"), "/Projects/Alpha/");
            Assert.True(project.PassesFilter("model.rvt"));
            Assert.False(project.PassesFilter("notes.txt"));
            // Passing null extensions still yields rvt as the only valid extension.
            Assert.Equal(new[] { "rvt" }, project.ValidExtensions);

            // An empty path is never inside the working directory, yet an empty working directory
            // accepts any path.
            Assert.False(project.IsInTheWorkingDirectory(""));
            Assert.True(Project(null, "").IsInTheWorkingDirectory("Elsewhere/model.rvt"));
            Assert.True(project.IsInTheWorkingDirectory("Projects/Alpha/model.rvt"));
            // Separator style and leading or trailing separators don't matter: "/Projects/Alpha/"
            // matches both slash styles, and "Projects\Alpha" matches forward slashes.
            Assert.True(project.IsInTheWorkingDirectory(@"Projects\Alpha\model.rvt"));
            Assert.False(project.IsInTheWorkingDirectory("Projects/Beta/model.rvt"));
            Assert.True(Project(null, @"Projects\Alpha").IsInTheWorkingDirectory("Projects/Alpha/model.rvt"));
        }

        [Fact]
        public void RelativePathStripsTheWorkingFolder()
        {
            // The folder comparison ignores case and trailing spaces, so "/data/Projects " strips
            // "/DATA/projects/" and leaves "Sub/model.rvt". A path outside the folder throws
            // ApplicationException.
            Assert.Equal("Sub/model.rvt", FileDetails.extractRelativePath("/data/Projects ", "/DATA/projects/Sub/model.rvt"));
            Assert.Throws<ApplicationException>(() => FileDetails.extractRelativePath("/data/Projects", "/other/model.rvt"));
        }

        [Fact]
        public void ViewableUrnDependsOnRegionAndNeedsIdAndVersion()
        {
            // Both "us" and a null region give wipprod, and "EMEA" gives wipemea. An empty id or
            // version 0 gives null instead of a URN.
            Assert.Equal("urn:adsk.wipprod:fs.file:vf.abc?version=2", FileDetails.getFileViewableUrn("abc", 2, "us"));
            Assert.Equal("urn:adsk.wipprod:fs.file:vf.abc?version=1", FileDetails.getFileViewableUrn("abc", 1, null));
            Assert.Equal("urn:adsk.wipemea:fs.file:vf.abc?version=1", FileDetails.getFileViewableUrn("abc", 1, "EMEA"));
            Assert.Null(FileDetails.getFileViewableUrn("", 1, "US"));
            Assert.Null(FileDetails.getFileViewableUrn("abc", 0, "US"));
        }

        [Fact]
        public void SqlDateRangeReplacesOutOfRangeAndNullDates()
        {
            var log = new List<string>();
            var inRange = new DateTime(2020, 5, 1);
            // log.Add is the message sink. An in-range date passes through without logging, while
            // 1600 and null each become SqlDateTime.MinValue and add one message.
            Assert.Equal(inRange, FileDetails.checkDateTimeRange(inRange, log.Add));
            Assert.Empty(log);
            Assert.Equal(SqlDateTime.MinValue.Value, FileDetails.checkDateTimeRange(new DateTime(1600, 1, 1), log.Add));
            Assert.Single(log);
            Assert.Equal(SqlDateTime.MinValue.Value, FileDetails.checkDateTimeRange(null, log.Add));
            Assert.Equal(2, log.Count);
        }

        [Fact]
        public void DataSourceNameJoinsServerAndDataSource()
        {
            // The server and the data source are joined with a colon.
            Assert.Equal("pwserver:ds1", ProjectWiseMonitoringConsts.FormatDSName("pwserver", "ds1"));
        }

        /// <summary>
        /// Name, id, dates and data source are fixed, and the extensions are left null.
        /// </summary>
        private static ProjectData Project(Func<string, bool> filter, string workingDir)
        {
            return new ProjectData("Alpha", 1, "ext-1", workingDir, DateTime.MinValue, "ds", "2024",
                filter, new List<FileDetails>(), null, null);
        }
    }
}
