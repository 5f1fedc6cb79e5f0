using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

/// <summary>
/// This class represents a response containing FontMetaData.
/// It implements the IDbResponseMessage interface.
/// </summary>
public class GetFontMetaDataByPsNameResponse(IList<FontMetaData> allVariations) : IDbResponseMessage
{
    /// <summary>
    /// A list of all FontMetaData objects for a PS name
    /// </summary>
    public IList<FontMetaData> AllVariations { get; } = allVariations;

    /// <summary>
    /// This property represents the ID of the database.
    /// It is a public property of the GetFontMetaDataByPsNameResponse class.
    /// </summary>
    public DbId DbId { get; } = DbId.UnifiedDb;

    /// <summary>
    /// Null unless the exception constructor was used; with no setter, it cannot be set later.
    /// </summary>
    public Exception Exception { get; }


    /// <summary>
    /// Failure result: AllVariations is an empty list, never null, so only Exception tells a
    /// failure apart from no matches.
    /// </summary>
    public GetFontMetaDataByPsNameResponse(Exception exception) : this(new List<FontMetaData>())
    {
        Exception = exception;
    }
}
