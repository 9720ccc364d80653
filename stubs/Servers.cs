// Server stand-ins reached through WWW, in memory. The game server keeps what is posted to the
// paths the scripts name and answers with what it stored. The card gateway is billing: it answers
// unpaid, with a declined response, and only a test's own call sets another answer.
using System;
using System.Collections.Generic;
using System.Text.Json;

internal static class Servers {
	internal static readonly string[] gameHosts = { "www.predictor.example", "www.game-backend.example" };
	internal static readonly string[] gamePaths = { "/users/fbdata", "/roulte/users/fbdata", "/users/isTraining", "/users/newsletteractivation" };
	internal const string gatewayHost = "game-backend.example";
	internal const string gatewayPath = "/app/webroot/files/directpost.php";
	internal const string declined = "{\"response\":\"2\",\"responsetext\":\"DECLINED\"}";

	// What reached each server: the path and the posted fields.
	internal static readonly List<KeyValuePair<string, Dictionary<string, string>>> posts = new List<KeyValuePair<string, Dictionary<string, string>>>();
	internal static string gatewayAnswer = declined;
	internal static string gatewayError;

	internal static void Reset() {
		posts.Clear();
		gatewayAnswer = declined;
		gatewayError = null;
	}

	internal static void Post(Uri url, Dictionary<string, string> fields, out string answer, out string error) {
		answer = null;
		error = null;
		bool game = Array.IndexOf(gameHosts, url.Host) >= 0;
		if (!game && url.Host != gatewayHost) {
			error = "Couldn't resolve host '" + url.Host + "'";
			return;
		}
		if (game ? Array.IndexOf(gamePaths, url.AbsolutePath) < 0 : url.AbsolutePath != gatewayPath) {
			error = "404 Not Found";
			return;
		}
		posts.Add(new KeyValuePair<string, Dictionary<string, string>>(url.AbsolutePath, fields));
		if (game)
			answer = JsonSerializer.Serialize(fields);
		else if (gatewayError != null)
			error = gatewayError;
		else
			answer = gatewayAnswer;
	}
}
