/*
 * Links a document, by its identifier and name, to a font project given as FontProjectData. The
 * link has its own optional identifier and is held in an immutable record.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ProjectDocumentLinkData
    {
        /// <summary>
        /// Id and documentId are separate strings, with no check that either is present or that
        /// they differ. Project may be null even when a document is named. A null __typename
        /// throws.
        /// </summary>
        public ProjectDocumentLinkData(string __typename, string? id = null, string? documentId = null, string? documentName = null, global::Quanero.Strawberry.GraphClient.State.FontProjectData? project = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            DocumentId = documentId;
            DocumentName = documentName;
            Project = project;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? DocumentId { get; }

        public string? DocumentName { get; }

        public global::Quanero.Strawberry.GraphClient.State.FontProjectData? Project { get; }
    }
}
