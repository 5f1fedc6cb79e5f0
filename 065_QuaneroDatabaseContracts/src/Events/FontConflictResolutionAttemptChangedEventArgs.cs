/*
 * Event data holding the conflict resolution attempts that were modified and those that were
 * deleted, fixed at construction.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Events
{
    public class FontConflictResolutionAttemptChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The lists are stored by reference with no null check, so a null argument leaves its
        /// property null.
        /// </summary>
        public FontConflictResolutionAttemptChangedEventArgs(
            IReadOnlyList<FontConflictResolutionAttempt> modified,
            IReadOnlyList<FontConflictResolutionAttempt> deleted)
        {
            Modified = modified;
            Deleted = deleted;
        }
        public IReadOnlyList<FontConflictResolutionAttempt> Modified { get; }
        public IReadOnlyList<FontConflictResolutionAttempt> Deleted { get; }
    }
}
