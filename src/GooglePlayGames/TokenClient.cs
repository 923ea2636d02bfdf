namespace GooglePlayGames {
using System;

/// <summary>
/// An empty string from GetEmail or GetAccessToken means signed out, so test for empty rather than
/// null. GetIdToken returns nothing directly; the token arrives later through its callback.
/// </summary>
internal interface TokenClient
{
    /// <summary>
    /// Returns the email address the user chose when
    /// signing in with Google Plus.
    /// </summary>
    /// <returns>The email address or empty string if not
    /// signed in.</returns>
    string GetEmail();

    /// <summary>
    /// Returns the OAuth 2.0 access token obtained during the
    /// sign in process.
    /// </summary>
    /// <returns>The access token or the empty string if not signed in.</returns>
    string GetAccessToken();

    /// <summary>
    /// Asynchronously returns the OAuth 2.0 token that can be used
    /// to authenticate this user to the REST API implemented
    /// by the app's server component.
    /// </summary>
    /// <param name="serverClientId">Server client identifier.</param>
    /// <param name="idTokenCallback">Callback with the token.</param>
    void GetIdToken(string serverClientId, Action<string> idTokenCallback);

    /// <summary>
    /// Sets the rationale that is displayed to the user when authorization is needed.
    /// </summary>
    /// <param name="rationale">Rationale.</param>
    void SetRationale(string rationale);
}
}
