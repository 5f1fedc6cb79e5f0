/*
 * Declares getting, setting and clearing proxy credentials keyed by URI; setting and clearing
 * return a bool.
 */
using Quanero.Shareable.Contracts.Models;
using System;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IProxyCredentialsManager
{
    ProxyCredentials GetCredentials(Uri uri);
    bool SetCredentials(Uri uri, ProxyCredentials credentials);
    bool CleanCredentials(Uri uri);
}
