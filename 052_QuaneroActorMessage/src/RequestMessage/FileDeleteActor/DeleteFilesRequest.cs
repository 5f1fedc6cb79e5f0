/*
 * Wraps a list of file paths in a request that stores them immutably.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.Actor.Message.RequestMessage.FileDeleteActor;

public class DeleteFilesRequest(IList<string> filesPath)
{
    /// <summary>
    /// ToImmutableList copies the items, so later edits to the caller's list don't show here.
    /// </summary>
    public IImmutableList<string> FilesPath { get; } = filesPath.ToImmutableList();
}
