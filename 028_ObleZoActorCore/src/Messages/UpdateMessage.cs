/*
 * Realm update request. It holds an optional configuration, whether the schema is the Applied or
 * Installed one, and the Realm object involved.
 */
using Realms;

namespace ObleZo.Actor.Core.Messages;

public class UpdateMessage
{
    public RealmConfiguration? Config { get; set; }
    
    public DbSchemaType? DbSchema { get; set; }
    
    public IRealmObject Schema { get; set; }
}

public enum DbSchemaType
{
    Applied,
    Installed
}
