namespace Clarity.IProjectMonitor
{
    using System;
    using System.Collections.Generic;
    using System.Collections;

    // helper class for enumerating modifications to a collection of FileDetails
    public class ProjectChanges
    {
        /// <summary>
        /// Flags let one file carry several changes, e.g. Path | BuildChange = 12. New values must
        /// be distinct powers of two.
        /// </summary>
        [Flags]
        public enum ModifiedType
        {
            LastModifiedBy = 1,
            LastModifiedDate = 2,
            Path = 4,
            BuildChange = 8,
            LastModifiedVersion = 16,
            RevitVersion = 32,
            Size = 64, 
        }

        public bool projectDeleted { get; set; }
        /// <summary>
        /// These start null, so readers must handle null as well as empty.
        /// </summary>
        public IList<FileDetails> addedFiles = null;
        public IList<FileDetails> removedFiles = null;
        public IDictionary<FileDetails, ModifiedType> modifiedFiles = null;

        // keep the model history for service side filtering
        public IDictionary<FileDetails, IList<ModelHistory>> userModificationHistory = null;
    }
}
