namespace Quanero.ZeroMqRequestHandlers.Contracts.Config;

/// <summary>
/// Configuration for message pagination bounds
/// </summary>
public class ZeroMQMessagePaginationConfig
{
    /// <summary>
    /// The default page number
    /// </summary>
    public int DefaultPage { get; set; } = 1;

    /// <summary>
    /// The default page size
    /// </summary>
    public int DefaultPageSize { get; set; } = 500;

    /// <summary>
    /// Maximum page size
    /// </summary>
    public int MaxPageSize { get; set; } = 1000;
}
