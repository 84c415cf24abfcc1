/*
 * Declares an authorization service that takes client id, scope and URLs, reporting success, error
 * or cancellation through events.
 */
using System;

namespace BelsaNor.Helper
{
    public interface IOAuth2Service
    {
        event EventHandler<string> OnSuccess;
        event EventHandler<string> OnError;
        event EventHandler OnCancel;
        void Authenticate(string clientId, string scope, Uri authorizeUrl, Uri redirectUrl);
    }
}
