// Stand-in for the Facebook SDK: signs in a local user (settable) and answers Graph calls about that user as JSON.
using System;
using System.Collections.Generic;
using SimpleJson;
using StandIn;
using UnityEngine;

namespace Facebook.Unity
{
	public enum HttpMethod { GET }

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IGraphResult : IResult { }

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public string TokenString { get; internal set; }
	}

	internal class Result : ILoginResult, IGraphResult
	{
		public string Error { get; internal set; }
		public string RawResult { get; internal set; }
	}

	public static class FB
	{
		/// <summary>The user who signs in on this machine.</summary>
		public static string LocalUserId = "10000000000001";
		public static string LocalUserName = "Local Player";
		/// <summary>The local user's friends, Facebook id to name (at start from env FB_FRIENDS "id=Name,id=Name").</summary>
		public static readonly Dictionary<string, string> Friends = new Dictionary<string, string>();

		static FB()
		{
			EngineLoop.resetting += () => { IsInitialized = false; AccessToken.CurrentAccessToken = null; };
			foreach (string friend in (Environment.GetEnvironmentVariable("FB_FRIENDS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				Friends[friend.Split('=')[0]] = friend.Substring(friend.IndexOf('=') + 1);
		}

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(Action onInitComplete = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
				Deferred.Post(onInitComplete);
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			// The permissions are ignored and the local user is signed in at once with a made-up
			// token, whereas the Facebook SDK shows its login dialog and asks the user for them.
			AccessToken token = new AccessToken { UserId = LocalUserId, TokenString = "local-" + Guid.NewGuid().ToString("N") };
			AccessToken.CurrentAccessToken = token;
			JSONClass raw = new JSONClass();
			raw.Add("user_id", LocalUserId);
			raw.Add("access_token", token.TokenString);
			Result result = new Result { RawResult = raw.ToString() };
			if (callback != null)
				Deferred.Post(() => callback(result));
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>Answers about "me", the local user's id or a friend's, e.g. "/me?fields=name" or "{id}/?fields=name,picture".</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			// The method argument is ignored and nothing goes over the network; the answer is
			// built here from LocalUserName and Friends, where the SDK sends a Graph API request.
			string[] parts = query.Split(new[] { '?' }, 2);
			string id = parts[0].Trim('/');
			Result result = new Result();
			string name = LocalUserName;
			if (id == "me")
				id = LocalUserId;
			if (!IsLoggedIn)
				result.Error = "Not logged in";
			else if (id != LocalUserId && !Friends.TryGetValue(id, out name))
				result.Error = "Unknown user " + id;
			if (result.Error != null)
			{
				JSONClass error = new JSONClass();
				error.Add("error", new JSONClass());
				error["error"].Add("message", result.Error);
				result.RawResult = error.ToString();
			}
			else
			{
				string fields = parts.Length > 1 && parts[1].StartsWith("fields=") ? parts[1].Substring(7) : "name";
				JSONClass user = new JSONClass();
				user.Add("id", id);
				if (Array.IndexOf(fields.Split(','), "name") >= 0)
					user.Add("name", name);
				result.RawResult = user.ToString();
			}
			if (callback != null)
				Deferred.Post(() => callback(result));
		}

		public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
		{
			// This only writes to the log, whereas the SDK sends the purchase to Facebook as an
			// app event.
			Debug.Log("FB purchase logged: " + logPurchase + " " + currency);
		}
	}
}
