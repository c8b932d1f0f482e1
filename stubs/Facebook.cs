// Stand-in for the Facebook SDK, a sign-in service: it signs in the one local player under the
// machine's user name and keeps the app requests (gifts) sent to that player.
using System;
using System.Collections.Generic;

public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string UserName { get; private set; }

	// The requests waiting for the player, by id; a host puts them here as friends would send them.
	public static readonly List<string> Requests = new List<string>();

	// For the host: a new start, signed out, with no requests.
	public static void Reset()
	{
		IsLoggedIn = false;
		UserName = null;
		Requests.Clear();
	}

	public static void Login()
	{
		IsLoggedIn = true;
		UserName = Environment.UserName;
	}

	public static bool DeleteRequest(string requestId)
	{
		return Requests.Remove(requestId);
	}
}
