/*
 * Parameterless request to delete unused 3pf fonts; the reply carries a deleted count, or an
 * exception passed through its second constructor.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public class DeleteUnused3PfFontsMessage
{
    public DeleteUnused3PfFontsMessage() { }
}

public class DeleteUnused3PfFontsResponse
{
    public int DeletedCount { get; set; }
    public Exception Exception { get; set; }
    
    public DeleteUnused3PfFontsResponse() { }
    public DeleteUnused3PfFontsResponse(Exception exception) { Exception = exception; }
}
