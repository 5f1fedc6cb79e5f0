/*
 * Defines the immutable message records that actors exchange with a helper service bridge: one
 * supervisor initialisation pair, then request and response pairs for slug, XMP, binary,
 * document-id, Adobe-data and last-error reads, plus font activation, deactivation, enabling,
 * disabling, pattern unregistering and installed-font listing. Requests mostly carry a FilePath or
 * font list with a RequestId, and responses carry a Success flag, a payload, the same kind of
 * RequestId slot and an ErrorMessage. Nothing here links a response to its request, so whoever
 * builds a response must copy the RequestId across. HelperServiceEventTypes supplies the string
 * event names for these messages.
 */
using Quanero.HelperServiceBridge.Contracts.Enums;

namespace Quanero.HelperServiceBridge.Contracts.ActorMessages;

/// <summary>
/// Only a container: every message is a nested type, so callers refer to them as
/// TransportMessages.SomeRecord or import the class with a using static directive.
/// </summary>
public static class TransportMessages
{
    #region InitHelperServiceBridgeSupervisorMessage

    /// <summary>
    /// Has no properties, so record value equality makes every instance equal to every other; it
    /// works purely as a signal whose type alone says what to do.
    /// </summary>
    public sealed record InitHelperServiceBridgeSupervisorMessage
    {
        public InitHelperServiceBridgeSupervisorMessage()
        {
        }

        /// <summary>
        /// A with expression on this record calls this copy constructor; with no state there is
        /// nothing to copy, so the empty body yields an equal record.
        /// </summary>
        private InitHelperServiceBridgeSupervisorMessage(InitHelperServiceBridgeSupervisorMessage original)
        {
        }
    }

    public sealed record InitHelperServiceBridgeSupervisorResponse
    {
        public bool Success { get; init; }
        public string ErrorMessage { get; init; }

        /// <summary>
        /// ErrorMessage defaults to null, so a caller that reports success with only the flag
        /// leaves it null, not empty; readers should test Success first and not assume the message
        /// is non-null.
        /// </summary>
        public InitHelperServiceBridgeSupervisorResponse(bool Success, string? ErrorMessage = null)
        {
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
        }

        /// <summary>
        /// Lets a receiver write var (ok, error) = response; the out order matches the constructor
        /// order, Success first.
        /// </summary>
        public void Deconstruct(out bool Success, out string ErrorMessage)
        {
            (Success, ErrorMessage) = (this.Success, this.ErrorMessage);
        }
    }

    #endregion

    #region Generic HelperService messages

    /// <summary>
    /// Same shape as the supervisor response but a separate type, so a receiver can tell a send
    /// acknowledgement from an initialisation result by type alone, and the two never compare equal
    /// even with identical fields.
    /// </summary>
    public sealed record SendMessageResponse
    {
        public bool Success { get; init; }
        public string ErrorMessage { get; init; }

        public SendMessageResponse(bool Success, string? ErrorMessage = null)
        {
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string ErrorMessage)
        {
            (Success, ErrorMessage) = (this.Success, this.ErrorMessage);
        }
    }

    /// <summary>
    /// The three Send*Request records have identical fields and differ only in type, which is what
    /// lets a receiver route a slug, XMP or binary request to different handling.
    /// </summary>
    public sealed record SendHelperServiceSlugRequest
    {
        public string FilePath { get; init; }
        public string RequestId { get; init; }

        /// <summary>
        /// Both arguments are stored as given, with no null or empty check, so an empty FilePath or
        /// RequestId travels on unchanged.
        /// </summary>
        public SendHelperServiceSlugRequest(string FilePath, string RequestId)
        {
            this.FilePath = FilePath;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string RequestId)
        {
            (FilePath, RequestId) = (this.FilePath, this.RequestId);
        }
    }

    public sealed record SendHelperServiceXmpRequest
    {
        public string FilePath { get; init; }
        public string RequestId { get; init; }

        public SendHelperServiceXmpRequest(string FilePath, string RequestId)
        {
            this.FilePath = FilePath;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string RequestId)
        {
            (FilePath, RequestId) = (this.FilePath, this.RequestId);
        }
    }

    public sealed record SendHelperServiceBinaryRequest
    {
        public string FilePath { get; init; }
        public string RequestId { get; init; }

        public SendHelperServiceBinaryRequest(string FilePath, string RequestId)
        {
            this.FilePath = FilePath;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string RequestId)
        {
            (FilePath, RequestId) = (this.FilePath, this.RequestId);
        }
    }

    /// <summary>
    /// Data is typed as object, so a receiver has to type-test or cast it before use; a null Data
    /// is accepted, and Success is the only signal of whether it should be read.
    /// </summary>
    public sealed record HelperServiceResponse
    {
        public bool Success { get; init; }
        public object Data { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public HelperServiceResponse(bool Success, object Data, string RequestId, string? ErrorMessage = null)
        {
            this.Success = Success;
            this.Data = Data;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out object Data, out string RequestId, out string ErrorMessage)
        {
            (Success, Data, RequestId, ErrorMessage) = (this.Success, this.Data, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// The typed counterpart of HelperServiceResponse for slug results: SlugData arrives as a
    /// string, so no cast is needed when reading it.
    /// </summary>
    public sealed record HelperServiceSlugResponse
    {
        public bool Success { get; init; }
        public string SlugData { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public HelperServiceSlugResponse(bool Success, string SlugData, string RequestId,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.SlugData = SlugData;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string SlugData, out string RequestId,
            out string ErrorMessage)
        {
            (Success, SlugData, RequestId, ErrorMessage) =
                (this.Success, this.SlugData, this.RequestId, this.ErrorMessage);
        }
    }

    public sealed record HelperServiceXmpResponse
    {
        public bool Success { get; init; }
        public string XmpData { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public HelperServiceXmpResponse(bool Success, string XmpData, string RequestId, string? ErrorMessage = null)
        {
            this.Success = Success;
            this.XmpData = XmpData;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string XmpData, out string RequestId,
            out string ErrorMessage)
        {
            (Success, XmpData, RequestId, ErrorMessage) =
                (this.Success, this.XmpData, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Record equality compares BinaryData by reference, so two responses holding separate arrays
    /// with the same bytes compare unequal; compare contents explicitly when that matters.
    /// </summary>
    public sealed record HelperServiceBinaryResponse
    {
        public bool Success { get; init; }
        public byte[] BinaryData { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        /// <summary>
        /// The constructor keeps the caller's array reference, so later writes to that array show
        /// through this record even though its properties are init-only.
        /// </summary>
        public HelperServiceBinaryResponse(bool Success, byte[] BinaryData, string RequestId,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.BinaryData = BinaryData;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out byte[] BinaryData, out string RequestId,
            out string ErrorMessage)
        {
            (Success, BinaryData, RequestId, ErrorMessage) =
                (this.Success, this.BinaryData, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// A document-id lookup request; it carries no CorrelationId, while the matching response does,
    /// so the correlation value comes from whoever answers.
    /// </summary>
    public sealed record FetchDocumentIdRequest
    {
        public string FilePath { get; init; }
        public string RequestId { get; init; }
        public FetchDocumentIdRequest(string FilePath, string RequestId)
        {
            this.FilePath = FilePath;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string RequestId)
        {
            (FilePath, RequestId) = (this.FilePath, this.RequestId);
        }
    }

    public sealed record FetchDocumentIdResponse
    {
        public bool Success { get; init; }
        public string DocumentId { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }
        public string DocumentProjectId { get; init; }
        /// <summary>
        /// Both trailing parameters are optional, so a success reply can stop after RequestId; to
        /// set DocumentProjectId without an error, pass ErrorMessage: null or use a named argument,
        /// for example new FetchDocumentIdResponse(true, "d1", "c1", "r1", DocumentProjectId:
        /// "p1").
        /// </summary>
        public FetchDocumentIdResponse(bool Success, string DocumentId, string CorrelationId, string RequestId, string? ErrorMessage = null, string? DocumentProjectId = null)
        {
            this.Success = Success;
            this.DocumentId = DocumentId;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
            this.DocumentProjectId = DocumentProjectId;
        }

        public void Deconstruct(out bool Success, out string DocumentId, out string CorrelationId,
            out string RequestId, out string ErrorMessage, out string DocumentProjectId)
        {
            (Success, DocumentId, CorrelationId, RequestId, ErrorMessage, DocumentProjectId) =
                (this.Success, this.DocumentId, this.CorrelationId, this.RequestId, this.ErrorMessage,
                    this.DocumentProjectId);
        }
    }
    /// <summary>
    /// Same two-field shape as the other path-based requests; its type alone marks it as an Adobe
    /// data read.
    /// </summary>
    public sealed record ReadAdobeDataRequest
    {
        public string FilePath { get; init; }
        public string RequestId { get; init; }

        public ReadAdobeDataRequest(string FilePath, string RequestId)
        {
            this.FilePath = FilePath;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string RequestId)
        {
            (FilePath, RequestId) = (this.FilePath, this.RequestId);
        }
    }

    /// <summary>
    /// Data is a plain string here, unlike the object-typed HelperServiceResponse, and
    /// CorrelationId sits beside RequestId so one reply can be tied both to its request and to a
    /// wider flow.
    /// </summary>
    public sealed record ReadAdobeDataResponse
    {
        public bool Success { get; init; }
        public string Data { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public ReadAdobeDataResponse(bool Success, string Data, string CorrelationId, string RequestId,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.Data = Data;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string Data, out string CorrelationId, out string RequestId,
            out string ErrorMessage)
        {
            (Success, Data, CorrelationId, RequestId, ErrorMessage) =
                (this.Success, this.Data, this.CorrelationId, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Uses DocumentPath instead of FilePath and also takes a CorrelationId from the caller, unlike
    /// the path-only requests above.
    /// </summary>
    public sealed record FileSlugDataReadRequest
    {
        public string DocumentPath { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }

        public FileSlugDataReadRequest(string DocumentPath, string CorrelationId, string RequestId)
        {
            this.DocumentPath = DocumentPath;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
        }

        /// <summary>
        /// Each call creates a new RequestId from Guid.NewGuid() in the 36-character hyphenated
        /// form, so two requests built from the same path and correlation id still differ and never
        /// compare equal.
        /// </summary>
        public FileSlugDataReadRequest(string documentPath, string correlationId)
            : this(documentPath, correlationId, Guid.NewGuid().ToString())
        {
        }

        public void Deconstruct(out string DocumentPath, out string CorrelationId, out string RequestId)
        {
            (DocumentPath, CorrelationId, RequestId) = (this.DocumentPath, this.CorrelationId, this.RequestId);
        }
    }

    /// <summary>
    /// Mirrors FileSlugDataReadRequest: CorrelationId and RequestId come back alongside SlugData,
    /// and ErrorMessage stays null unless set.
    /// </summary>
    public sealed record FileSlugDataReadResponse
    {
        public bool Success { get; init; }
        public string SlugData { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public FileSlugDataReadResponse(bool Success, string SlugData, string CorrelationId, string RequestId,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.SlugData = SlugData;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string SlugData, out string CorrelationId,
            out string RequestId, out string ErrorMessage)
        {
            (Success, SlugData, CorrelationId, RequestId, ErrorMessage) =
                (this.Success, this.SlugData, this.CorrelationId, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// FontDataJson is carried as an opaque string; this record neither parses nor checks it, so
    /// malformed JSON is only found by whoever consumes it.
    /// </summary>
    public sealed record WriteSlugDataRequest
    {
        public string FilePath { get; init; }
        public string FontDataJson { get; init; }
        public string RequestId { get; init; }

        public WriteSlugDataRequest(string FilePath, string FontDataJson, string RequestId)
        {
            this.FilePath = FilePath;
            this.FontDataJson = FontDataJson;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string FontDataJson, out string RequestId)
        {
            (FilePath, FontDataJson, RequestId) = (this.FilePath, this.FontDataJson, this.RequestId);
        }
    }

    /// <summary>
    /// Has both Message and ErrorMessage: Message is required on every reply, while ErrorMessage is
    /// optional and defaults to null.
    /// </summary>
    public sealed record WriteSlugDataResponse
    {
        public bool Success { get; init; }
        public string Message { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public WriteSlugDataResponse(bool Success, string Message, string CorrelationId, string RequestId,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.Message = Message;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string Message, out string CorrelationId,
            out string RequestId, out string ErrorMessage)
        {
            (Success, Message, CorrelationId, RequestId, ErrorMessage) =
                (this.Success, this.Message, this.CorrelationId, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Shares its shape with SendHelperServiceBinaryRequest, but its response reports font names,
    /// not raw bytes.
    /// </summary>
    public sealed record ReadBinaryDataRequest
    {
        public string FilePath { get; init; }
        public string RequestId { get; init; }

        public ReadBinaryDataRequest(string FilePath, string RequestId)
        {
            this.FilePath = FilePath;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string FilePath, out string RequestId)
        {
            (FilePath, RequestId) = (this.FilePath, this.RequestId);
        }
    }

    /// <summary>
    /// FontNames is a mutable List held by reference, so items added or removed after construction
    /// change what every holder of this record sees, and equality compares the list by reference.
    /// </summary>
    public sealed record ReadBinaryDataResponse
    {
        public bool Success { get; init; }
        public List<string> FontNames { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public ReadBinaryDataResponse(bool Success, List<string> FontNames, string CorrelationId,
            string RequestId, string? ErrorMessage = null)
        {
            this.Success = Success;
            this.FontNames = FontNames;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out List<string> FontNames, out string CorrelationId,
            out string RequestId, out string ErrorMessage)
        {
            (Success, FontNames, CorrelationId, RequestId, ErrorMessage) =
                (this.Success, this.FontNames, this.CorrelationId, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Carries only a RequestId; deconstructing it with its single-out Deconstruct method is the
    /// same as reading the property.
    /// </summary>
    public sealed record GetLastErrorRequest
    {
        public string RequestId { get; init; }

        public GetLastErrorRequest(string RequestId)
        {
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string RequestId)
        {
            RequestId = this.RequestId;
        }
    }

    public sealed record GetLastErrorResponse
    {
        public bool Success { get; init; }
        public string ErrorCode { get; init; }
        public string ErrorMessage { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }

        /// <summary>
        /// Unlike the other responses, ErrorMessage is a required argument and comes after
        /// ErrorCode, so both must be passed positionally in that order.
        /// </summary>
        public GetLastErrorResponse(bool Success, string ErrorCode, string ErrorMessage, string CorrelationId,
            string RequestId)
        {
            this.Success = Success;
            this.ErrorCode = ErrorCode;
            this.ErrorMessage = ErrorMessage;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out bool Success, out string ErrorCode, out string ErrorMessage,
            out string CorrelationId, out string RequestId)
        {
            (Success, ErrorCode, ErrorMessage, CorrelationId, RequestId) =
                (this.Success, this.ErrorCode, this.ErrorMessage, this.CorrelationId, this.RequestId);
        }
    }

    /// <summary>
    /// FontPaths is typed read-only, which stops writes through this property, but the list it
    /// wraps can still be changed by anyone holding the original collection.
    /// </summary>
    public sealed record FileXmpDataReadRequest
    {
        public IReadOnlyList<string> FontPaths { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }

        public FileXmpDataReadRequest(IReadOnlyList<string> FontPaths, string CorrelationId, string RequestId)
        {
            this.FontPaths = FontPaths;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
        }

        /// <summary>
        /// Takes the correlation id from the caller and creates a fresh Guid RequestId, the same
        /// rule as the slug read request.
        /// </summary>
        public FileXmpDataReadRequest(IReadOnlyList<string> fontPaths, string correlationId)
            : this(fontPaths, correlationId, Guid.NewGuid().ToString())
        {
        }

        public void Deconstruct(out IReadOnlyList<string> FontPaths, out string CorrelationId, out string RequestId)
        {
            (FontPaths, CorrelationId, RequestId) = (this.FontPaths, this.CorrelationId, this.RequestId);
        }
    }

    /// <summary>
    /// Returns a single XmpData string for a request that may list several FontPaths; how results
    /// for several paths are combined is not set by this type.
    /// </summary>
    public sealed record FileXmpDataReadResponse
    {
        public bool Success { get; init; }
        public string XmpData { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public FileXmpDataReadResponse(bool Success, string XmpData, string CorrelationId, string RequestId,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.XmpData = XmpData;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out string XmpData, out string CorrelationId,
            out string RequestId, out string ErrorMessage)
        {
            (Success, XmpData, CorrelationId, RequestId, ErrorMessage) =
                (this.Success, this.XmpData, this.CorrelationId, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Same shape and constructors as FileXmpDataReadRequest, so only the type tells a receiver
    /// whether binary or XMP data is wanted.
    /// </summary>
    public sealed record FileBinaryDataReadRequest
    {
        public IReadOnlyList<string> FontPaths { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }

        public FileBinaryDataReadRequest(IReadOnlyList<string> FontPaths, string CorrelationId, string RequestId)
        {
            this.FontPaths = FontPaths;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
        }

        public FileBinaryDataReadRequest(IReadOnlyList<string> fontPaths, string correlationId)
            : this(fontPaths, correlationId, Guid.NewGuid().ToString())
        {
        }

        public void Deconstruct(out IReadOnlyList<string> FontPaths, out string CorrelationId, out string RequestId)
        {
            (FontPaths, CorrelationId, RequestId) = (this.FontPaths, this.CorrelationId, this.RequestId);
        }
    }

    /// <summary>
    /// Like HelperServiceBinaryResponse, BinaryData is compared by reference under record equality
    /// and stored as passed, without a copy.
    /// </summary>
    public sealed record FileBinaryDataReadResponse
    {
        public bool Success { get; init; }
        public byte[] BinaryData { get; init; }
        public string CorrelationId { get; init; }
        public string RequestId { get; init; }
        public string ErrorMessage { get; init; }

        public FileBinaryDataReadResponse(bool Success, byte[] BinaryData, string CorrelationId,
            string RequestId, string? ErrorMessage = null)
        {
            this.Success = Success;
            this.BinaryData = BinaryData;
            this.CorrelationId = CorrelationId;
            this.RequestId = RequestId;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out byte[] BinaryData, out string CorrelationId,
            out string RequestId, out string ErrorMessage)
        {
            (Success, BinaryData, CorrelationId, RequestId, ErrorMessage) =
                (this.Success, this.BinaryData, this.CorrelationId, this.RequestId, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Holds the event names for these messages as readable string constants, in request and
    /// response pairs, plus a crash notification name.
    /// </summary>
    public static class HelperServiceEventTypes
    {
        // Message Types
        public const string ActivationRequest = "HELPER_SERVICE_ACTIVATION_REQUEST";
        public const string DeactivationRequest = "HELPER_SERVICE_DEACTIVATION_REQUEST";
        public const string FileSlugDataReadRequest = "FileSlugDataRead_REQUEST";
        public const string FileXmpDataReadRequest = "FileXmpDataRead_REQUEST";
        public const string FileBinaryDataReadRequest = "FileBinaryDataRead_REQUEST";

        /// <summary>
        /// Each response constant pairs with the request constant of the same stem, for example
        /// ActivationRequest with ActivationResponse; changing one side alone breaks any lookup
        /// that matches the two.
        /// </summary>
        public const string ActivationResponse =
            "HELPER_SERVICE_ACTIVATION_RESPONSE";
        
        public const string DeactivationResponse = "HELPER_SERVICE_DEACTIVATION_RESPONSE";
        public const string FileSlugDataReadResponse = "FileSlugDataRead_RESPONSE";
        public const string FileXmpDataReadResponse = "FileXmpDataRead_RESPONSE";
        public const string FileBinaryDataReadResponse = "FileBinaryDataRead_RESPONSE";
        public const string HelperServiceCrashed = "HELPER_SERVICE_CRASHED";

        /// <summary>
        /// These names are computed on every access by calling ToEventName on a HelperServiceEvent
        /// value, so unlike the const fields above they cannot be used in constant contexts such as
        /// switch case labels or attribute arguments.
        /// </summary>
        public static string ReadAdobeDataResponse =>
            HelperServiceEvent.READ_ADOBE_DATA_RESPONSE.ToEventName();

        public static string FetchSlugDataResponse =>
            HelperServiceEvent.FETCH_SLUG_DATA_RESPONSE.ToEventName();

        public static string WriteSlugDataResponse =>
            HelperServiceEvent.WRITE_SLUG_DATA_RESPONSE.ToEventName();

        public static string ReadBinaryDataResponse =>
            HelperServiceEvent.READ_BINARY_DATA_RESPONSE.ToEventName();

        public static string GetLastErrorResponse =>
            HelperServiceEvent.GET_LAST_ERROR_RESPONSE.ToEventName();

        public static string FetchDocumentIdResponse =>
            HelperServiceEvent.FETCH_DOCUMENT_ID_RESPONSE.ToEventName();
    }

    /// <summary>
    /// Base version of activatedeactivaterequestmessage used to derfine requetsts to activate and deactivate messages
    /// </summary>
    public record ActivateDeactivateRequestMessage
    {
        /// <summary>
        /// FontUrls is a mutable IList held by reference, so changes made after construction show
        /// through, and equality compares the list by reference.
        /// </summary>
        public IList<string> FontUrls { get; init; }
        /// <summary>
        /// Scope is a plain int with no range check here; any value, negative ones included, is
        /// accepted and passed on.
        /// </summary>
        public int Scope { get; init; }

        public string RequestId { get; init; }

        /// <summary>
        /// Not sealed, so the activate and deactivate records below inherit these properties and
        /// this constructor, and the base type is public for use on its own as well.
        /// </summary>
        public ActivateDeactivateRequestMessage(
            IList<string> FontUrls,
            int Scope,
            string RequestId
        )
        {
            this.FontUrls = FontUrls;
            this.Scope = Scope;
            this.RequestId = RequestId;
        }

        public void Deconstruct(out IList<string> FontUrls, out int Scope, out string RequestId)
        {
            (FontUrls, Scope, RequestId) = (this.FontUrls, this.Scope, this.RequestId);
        }
    }

    /// <summary>
    /// Record equality includes the runtime type, so an ActivateRequestMessage never equals a
    /// DeactivateRequestMessage built from the same list, scope and id.
    /// </summary>
    public sealed record ActivateRequestMessage : ActivateDeactivateRequestMessage
    {
        public ActivateRequestMessage(IList<string> FontUrls, int Scope, string RequestId) : base(FontUrls, Scope,
            RequestId)
        {
        }
    }

    public sealed record DeactivateRequestMessage : ActivateDeactivateRequestMessage
    {
        public DeactivateRequestMessage(IList<string> FontUrls, int Scope, string RequestId) : base(FontUrls, Scope,
            RequestId)
        {
        }
    }

    /// <summary>
    /// One response type serves both activation and deactivation; ResponseData carries the details
    /// and Success the outcome.
    /// </summary>
    public sealed record ActivateDeactivateResponseMessage
    {
        public FontActivationDeactivationResponseData ResponseData { get; init; }
        public bool Success { get; init; }
        public string ErrorMessage { get; init; }

        /// <summary>
        /// ErrorMessage defaults to an empty string here rather than null, unlike most responses in
        /// this class, though an explicit null argument is still stored as null.
        /// </summary>
        public ActivateDeactivateResponseMessage(FontActivationDeactivationResponseData ResponseData, bool Success,
            string? ErrorMessage = "")
        {
            this.ResponseData = ResponseData;
            this.Success = Success;
            this.ErrorMessage = ErrorMessage; // string.Empty equivalent
        }

        public void Deconstruct(out FontActivationDeactivationResponseData ResponseData, out bool Success,
            out string ErrorMessage)
        {
            (ResponseData, Success, ErrorMessage) = (this.ResponseData, this.Success, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Pattern is stored exactly as given; this record does not check its syntax or decide how it
    /// is matched.
    /// </summary>
    public sealed record UnregisterAllByPatternRequestMessage
    {
        public string Pattern { get; init; }

        public UnregisterAllByPatternRequestMessage(string Pattern)
        {
            this.Pattern = Pattern;
        }

        public void Deconstruct(out string Pattern)
        {
            Pattern = this.Pattern;
        }
    }

    public sealed record UnregisterAllByPatternResponseMessage
    {
        public FontUnregisterAllByPatternData ResponseData { get; init; }
        public bool Success { get; init; }
        public string ErrorMessage { get; init; }

        /// <summary>
        /// Unlike the activation response, ErrorMessage defaults to null, so readers handling both
        /// response kinds should accept null as well as empty.
        /// </summary>
        public UnregisterAllByPatternResponseMessage(FontUnregisterAllByPatternData ResponseData, bool Success,
            string? ErrorMessage = null)
        {
            this.ResponseData = ResponseData;
            this.Success = Success;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out FontUnregisterAllByPatternData ResponseData, out bool Success,
            out string ErrorMessage)
        {
            (ResponseData, Success, ErrorMessage) = (this.ResponseData, this.Success, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Only a RequestId; the matching response has no RequestId field, so any pairing has to rely
    /// on the reply arriving in answer to this specific message.
    /// </summary>
    public sealed record GetInstalledFontsRequestMessage
    {
        public string RequestId { get; init; }

        public GetInstalledFontsRequestMessage(string RequestId)
        {
            this.RequestId = RequestId;
        }

        public void Deconstruct(out string RequestId)
        {
            RequestId = this.RequestId;
        }
    }

    public sealed record GetInstalledFontsResponseMessage
    {
        public bool Success { get; init; }
        public List<InstalledFontRawItem> Fonts { get; init; }
        public string ErrorMessage { get; init; }

        /// <summary>
        /// Fonts is a mutable List stored by reference, and ErrorMessage is null unless supplied.
        /// </summary>
        public GetInstalledFontsResponseMessage(bool Success, List<InstalledFontRawItem> Fonts,
            string? ErrorMessage = null)
        {
            this.Success = Success;
            this.Fonts = Fonts;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out List<InstalledFontRawItem> Fonts, out string ErrorMessage)
        {
            (Success, Fonts, ErrorMessage) = (this.Success, this.Fonts, this.ErrorMessage);
        }
    }

    /// <summary>
    /// Not sealed; IsEnable records the direction, and the two subclasses below set it for the
    /// caller.
    /// </summary>
    public record EnableDisableRequestMessage
    {
        public IList<string> FontUrls { get; init; }
        public string RequestId { get; init; }
        public bool IsEnable { get; init; }

        public EnableDisableRequestMessage(IList<string> FontUrls, string RequestId, bool IsEnable)
        {
            this.FontUrls = FontUrls;
            this.RequestId = RequestId;
            this.IsEnable = IsEnable;
        }

        public void Deconstruct(out IList<string> FontUrls, out string RequestId, out bool IsEnable)
        {
            (FontUrls, RequestId, IsEnable) = (this.FontUrls, this.RequestId, this.IsEnable);
        }
    }

    public sealed record EnableRequestMessage : EnableDisableRequestMessage
    {
        /// <summary>
        /// Always passes true for IsEnable, so an EnableRequestMessage cannot be built with the
        /// flag off.
        /// </summary>
        public EnableRequestMessage(IList<string> FontUrls, string RequestId) : base(FontUrls, RequestId, true)
        {
        }

        /// <summary>
        /// Adds a two-value overload next to the inherited three-value Deconstruct; C# picks
        /// between them by the number of variables, so var (urls, id) = msg uses this one.
        /// </summary>
        public void Deconstruct(out IList<string> FontUrls, out string RequestId)
        {
            (FontUrls, RequestId) = (this.FontUrls, this.RequestId);
        }
    }

    public sealed record DisableRequestMessage : EnableDisableRequestMessage
    {
        /// <summary>
        /// Always passes false for IsEnable, so a DisableRequestMessage cannot be built with the
        /// flag on.
        /// </summary>
        public DisableRequestMessage(IList<string> FontUrls, string RequestId) : base(FontUrls, RequestId, false)
        {
        }

        /// <summary>
        /// Same two-value overload as on EnableRequestMessage; deconstruct into three variables to
        /// get IsEnable as well.
        /// </summary>
        public void Deconstruct(out IList<string> FontUrls, out string RequestId)
        {
            (FontUrls, RequestId) = (this.FontUrls, this.RequestId);
        }
    }

    /// <summary>
    /// One response for both enabling and disabling, carrying the affected FontItem list by
    /// reference, with ErrorMessage defaulting to an empty string as in
    /// ActivateDeactivateResponseMessage.
    /// </summary>
    public sealed record EnableDisableResponseMessage
    {
        public IList<FontItem> Data { get; init; }
        public bool Success { get; init; }
        public string ErrorMessage { get; init; }

        public EnableDisableResponseMessage(IList<FontItem> Data, bool Success, string? ErrorMessage = "")
        {
            this.Data = Data;
            this.Success = Success;
            this.ErrorMessage = ErrorMessage; // string.Empty equivalent
        }

        public void Deconstruct(out IList<FontItem> Data, out bool Success, out string ErrorMessage)
        {
            (Data, Success, ErrorMessage) = (this.Data, this.Success, this.ErrorMessage);
        }
    }

    #endregion
}
