/*
 * Message starting processing, carrying only a required, settable user id.
 */
namespace Quanero.FontStorage.Contracts.Models;

public class FontStorageStartProcessingMessage
{
    public required string UserId { get; set; }
}
