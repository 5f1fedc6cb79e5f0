/*
 * Converts the flattened data of a font-project asset query into typed result objects. Create
 * requires a GetFontProjectDetailsResultInfo and picks the concrete result by the runtime class of
 * the asset data. Folder, font list and web project produce objects with no fields. A font project
 * is mapped in full, including its optional creator, that creator's optional user, and its
 * settings. Those nested objects are chosen by their __typename string instead. Unknown types
 * throw NotSupportedException, missing required fields throw ArgumentNullException, and the
 * entity-store snapshot is never read.
 */
using StrawberryShake;
using System;
using System.Collections.Generic;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;
using StrawberryShake.Json;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
#pragma warning disable CS0419
    public class GetFontProjectDetailsResultFactory
    : global::StrawberryShake.IOperationResultDataFactory<GetFontProjectDetailsResult>
#pragma warning restore CS0419
    {
        public GetFontProjectDetailsResultFactory()
        {
        }

        /// <summary>
        /// The non-generic factory interface reports the interface type, not the concrete class, as
        /// the result type.
        /// </summary>
        Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } = typeof(IGetFontProjectDetailsResult);

        public GetFontProjectDetailsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // A null or differently typed info fails this pattern and reaches the
            // ArgumentException below.
            if (dataInfo is GetFontProjectDetailsResultInfo info)
            {
                return new GetFontProjectDetailsResult(
                    MapNonNullableIGetFontProjectDetails_GetAsset(info.GetAsset));
            }

            throw new ArgumentException("GetFontProjectDetailsResultInfo expected.");
        }

        private IGetFontProjectDetails_GetAsset MapNonNullableIGetFontProjectDetails_GetAsset(
            ILibraryAssetData data)
        {
            // Dispatches on the data object's class, since the asset is one of several
            // ILibraryAssetData implementations. A null asset matches no type pattern and falls to
            // the NotSupportedException in the default branch.
            switch(data)
            {
                // Only a font project carries fields into the result; the folder, font-list and
                // web-project cases map to empty objects that record the kind alone.
                case FolderData entity39:
                {
                    return new GetFontProjectDetails_GetAsset_Folder();
                }
                case FontListData entity50:
                {
                    return new GetFontProjectDetails_GetAsset_FontList();
                }
                case FontProjectData entity61:
                {
                    // AssetType is a nullable value, checked up front so the .Value read below
                    // cannot fail.
                    if (entity61.AssetType is null)
                    {
                        throw new ArgumentNullException();
                    }

                    // Id, Name and AssetType are required. AccessIds passes through unchanged,
                    // CreatedBy may map to null, and Settings goes straight to its mapper.
                    return new GetFontProjectDetails_GetAsset_FontProject(
                        entity61.Id ?? throw new ArgumentNullException(),
                        entity61.Name ?? throw new ArgumentNullException(),
                        entity61.AssetType!.Value,
                        entity61.AccessIds,
                        MapIGetFontProjectDetails_GetAsset_CreatedBy(entity61.CreatedBy),
                        MapNonNullableIGetFontProjectDetails_GetAsset_Settings(entity61.Settings));
                }
                case WebProjectData entity96:
                {
                    return new GetFontProjectDetails_GetAsset_WebProject();
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// A missing creator maps to null. Otherwise the creator's Id is copied and its nested user
        /// is mapped, which may itself yield null.
        /// </summary>
        private IGetFontProjectDetails_GetAsset_CreatedBy? MapIGetFontProjectDetails_GetAsset_CreatedBy(
            UserProfileData? data)
        {
            if (data is null)
            {
                return null;
            }

            switch(data.__typename)
            {
                case "UserProfile":
                {
                    return new GetFontProjectDetails_GetAsset_CreatedBy_UserProfile(
                        data.Id,
                        MapIGetFontProjectDetails_GetAsset_CreatedBy_User(data.User));
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
        }

        private IGetFontProjectDetails_GetAsset_CreatedBy_User? MapIGetFontProjectDetails_GetAsset_CreatedBy_User(
            UserData? data)
        {
            if (data is null)
            {
                return null;
            }

            switch(data.__typename)
            {
                case "User":
                {
                    // First and last name pass through unchanged, whether null or not.
                    return new GetFontProjectDetails_GetAsset_CreatedBy_User_User(
                        data.FirstName,
                        data.LastName);
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// The settings data is dereferenced without a null check, so it must be present; all nine
        /// fields are copied as they stand.
        /// </summary>
        private IGetFontProjectDetails_GetAsset_Settings? MapNonNullableIGetFontProjectDetails_GetAsset_Settings(
            ProjectSettingsData data)
        {
            switch(data.__typename)
            {
                case "ProjectSettings":
                {
                    return new GetFontProjectDetails_GetAsset_Settings_ProjectSettings(
                        data.Status,
                        data.AutoActivateFontsForMembers,
                        data.AllowFontAdditionsByCollaborators,
                        data.AllowFontImportsByCollaborators,
                        data.AllowFontDownloadsByCollaborators,
                        data.EnableProjectLevelImportedFonts,
                        data.ExpiryDate,
                        data.PublishedAt,
                        data.ArchivedAt);
                }
                default:
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Non-generic entry point that forwards to the typed Create and returns its result as
        /// object.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Represents a serialized response from a GraphQL server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
#pragma warning disable CS0419
    public class GetFontProjectDetailsResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
#pragma warning restore CS0419
    {
        /// <summary>
        /// Holds the raw asset data until the factory maps it.
        /// </summary>
        public GetFontProjectDetailsResultInfo(
            ILibraryAssetData? getAsset)
        {
            GetAsset = getAsset;
        }


        public ILibraryAssetData? GetAsset { get; }

        /// <summary>
        /// The empty entity id set and the fixed Version of 0 mean this result is not linked to
        /// entity-store tracking.
        /// </summary>
        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version { get; } = (ulong)0;

        /// <summary>
        /// Wraps the same asset in a new info; the version argument is not stored, so Version stays
        /// 0.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetFontProjectDetailsResultInfo(GetAsset);
        }
    }
}
