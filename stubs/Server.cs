// Stand-in for Fogbit.Aws, the game's score and storage server: kept in memory, printing what it
// receives. MiniJSON (beside it) hands on to System.Text.Json.
using System;
using System.Collections.Generic;

namespace Fogbit.Aws
{
	public static class GameServer
	{
		public static readonly Dictionary<string, int> Scores = new Dictionary<string, int>();
		public static readonly Dictionary<string, string> Saves = new Dictionary<string, string>();

		public static void SubmitScore(string level, string player, int score)
		{
			Scores[level + "/" + player] = score;
			Console.WriteLine("Server: score " + score + " for " + player + " on " + level);
		}

		public static void Save(string player, string json)
		{
			Saves[player] = json;
			Console.WriteLine("Server: saved " + json + " for " + player);
		}
	}
}

namespace MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return System.Text.Json.JsonSerializer.Serialize(obj);
		}
	}
}
