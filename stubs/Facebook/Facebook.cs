// Stand-in for the Facebook sign-in SDK (Facebook.Unity). Sign-in is not rebuilt: the SDK counts as
// initialised once Init was called, nobody is ever logged in, a login answers cancelled through the
// caller's callback (and prints so), graph requests answer with an error and app events are dropped.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public class AccessToken
	{
		/// <summary>Null: nobody is logged in.</summary>
		public static AccessToken CurrentAccessToken { get; private set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
	}

	public static class FB
	{
		public static string AppId { get { return string.Empty; } }
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return false; } }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp() { }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			System.Console.WriteLine("[facebook] login: cancelled (nobody logs in)");
			if (callback != null) callback(new Result(null, true));
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			if (callback != null) callback(new Result("Not logged in", false));
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) { }

		private class Result : ILoginResult, IGraphResult
		{
			public Result(string pError, bool pCancelled)
			{
				Error = pError;
				Cancelled = pCancelled;
				ResultDictionary = new Dictionary<string, object>();
			}

			public string Error { get; private set; }
			public bool Cancelled { get; private set; }
			public IDictionary<string, object> ResultDictionary { get; private set; }
			public AccessToken AccessToken { get { return null; } }
		}
	}
}
