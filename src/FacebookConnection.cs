using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Fogbit.Aws;
using MiniJSON;

/// <summary>
/// Lives on "-FacebookGO" across scene loads: holds the current level and the signed-in player,
/// keeps the stored power-up counts encrypted, and talks to Facebook and the game's server.
/// </summary>
public class FacebookConnection : MonoBehaviour {

	public string levelName;
	public int winsToShowRate;
	public string playerName = string.Empty;
	public int myScore;

	static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("-FacebookGO slime counts"));

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	public string Encrypt (string plainText) {
		using (Aes aes = Aes.Create()) {
			aes.Key = key;
			byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
			byte[] stored = new byte[aes.IV.Length + data.Length];
			aes.IV.CopyTo(stored, 0);
			data.CopyTo(stored, aes.IV.Length);
			return Convert.ToBase64String(stored);
		}
	}

	/// <summary>
	/// An empty or missing value gives an empty string, which callers read as 0.
	/// </summary>
	public string Decrypt (string cipherText) {
		if (string.IsNullOrEmpty(cipherText)) {
			return string.Empty;
		}
		byte[] stored = Convert.FromBase64String(cipherText);
		using (Aes aes = Aes.Create()) {
			aes.Key = key;
			byte[] iv = new byte[aes.BlockSize / 8];
			Array.Copy(stored, iv, iv.Length);
			return Encoding.UTF8.GetString(aes.DecryptCbc(new ArraySegment<byte>(stored, iv.Length, stored.Length - iv.Length), iv));
		}
	}

	public void CallFBLogin () {
		FB.Login();
		if (FB.IsLoggedIn) {
			playerName = FB.UserName;
		}
	}

	/// <summary>
	/// Deletes the gift request; a deleted gift collected with addLife gives one life. The mailbox
	/// entry is removed either way.
	/// </summary>
	public void DeleteRequest (string requestId, bool addLife, GameObject entry) {
		if (FB.DeleteRequest(requestId) && addLife) {
			PlayerPrefs.SetInt("playerLives", PlayerPrefs.GetInt("playerLives") + 1);
		}
		Destroy(entry);
	}

	public void SubmitScore (string level, string player, int score) {
		GameServer.SubmitScore(level, player, score);
	}

	public void StorageSave () {
		Dictionary<string, object> progress = new Dictionary<string, object>();
		progress["player"] = playerName;
		progress["level"] = levelName;
		progress["score"] = myScore;
		GameServer.Save(playerName, Json.Serialize(progress));
	}
}
