namespace Quanero.InstalledFonts.Contracts.ActorMessages;

using System;
using Quanero.InstalledFonts.Contracts.Enums;

/// <summary>
/// Message carrying the outcome of the local fonts scan
/// </summary>
public record LocalFontsScanResult(LocalFontsScanStatus Status, TimeSpan ElapsedTime, Exception? Exception = null);
