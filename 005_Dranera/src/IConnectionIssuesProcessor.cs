/*
 * Raises events for connection loss, new client versions and server errors, and can resend
 * requests.
 */
using System;

public interface IConnectionIssuesProcessor
{
	event Action ConnectionLost;

	event Action NewClientVersionAvailable;

	event Action InternalServerError;

	void ResendRequest();
}
