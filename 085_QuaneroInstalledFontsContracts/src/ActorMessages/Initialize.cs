namespace Quanero.InstalledFonts.Contracts.ActorMessages;
/// <summary>
/// Message to initialize LocalFontsActor.
/// </summary>
/// <remarks>
/// Return: <see cref="InitializeResponse"/>.
/// </remarks>
public record Initialize;

/// <summary>
/// Response message for <see cref="Initialize"/> message.
/// </summary>
/// <param name="Success">Will be true if the initialization succeeded.</param>
/// <param name="ErrorMessage">If initialization failed, this will provide the error message.</param>
public record InitializeResponse(bool Success, string? ErrorMessage = null);

/// <summary>
/// Message to destroy the local font service actors.
/// </summary>
/// <remarks>
/// Return: <see cref="DestroyResponse"/>.
/// </remarks>
public record Destroy;

/// <summary>
/// Response massage to <see cref="Destroy"/> message.
/// </summary>
/// <param name="Success">True if destroy operation succeeded.</param>
/// <param name="ErrorMessage">Error details if failed.</param>
public record DestroyResponse(bool Success, string? ErrorMessage = null);
