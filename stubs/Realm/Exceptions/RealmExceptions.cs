// Replaces the Realm package: the exception types its callers catch.
namespace Realms.Exceptions;

public class RealmException : Exception
{
    public RealmException(string message, Exception? innerException = null) : base(message, innerException) { }
}

/// <summary>The file's schema version differs from the configured one and no migration handles it.</summary>
public class RealmMigrationNeededException(string message) : RealmException(message);

/// <summary>The migration callback failed.</summary>
public class RealmMigrationException(string message, Exception? innerException = null) : RealmException(message, innerException);

/// <summary>The file could not be read as a realm.</summary>
public class RealmInvalidDatabaseException(string message, Exception? innerException = null) : RealmFileAccessErrorException(message, innerException);

public class RealmFileAccessErrorException(string message, Exception? innerException = null) : RealmException(message, innerException);

public class RealmFileNotFoundException(string message) : RealmFileAccessErrorException(message);

public class RealmInUseException(string message) : RealmException(message);

public class RealmDuplicatePrimaryKeyValueException(string message) : RealmException(message);

public class RealmInvalidTransactionException(string message) : RealmException(message);
