/*
 * Listener contract, called back when an authorization token has expired.
 */
using Dranera.Unity.Common.Networking;

public interface IAuthorizationListener
{
	void OnTokenExpired();
}
