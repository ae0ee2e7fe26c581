// Stand-in for the Facebook SDK for Unity (a sign-in service): no network; each call answers its
// callback at once with JSON made from the call's own arguments.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }

		bool Cancelled { get; }

		string RawResult { get; }
	}

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	/// <summary>
	/// Error and Cancelled stay unset in this stub, so every call reads as a success; the real SDK
	/// sets them when a call fails or the user cancels.
	/// </summary>
	class Result : IResult
	{
		public string Error { get; set; }

		public bool Cancelled { get; set; }

		public string RawResult { get; set; }
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			if (onInitComplete != null) onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<IResult> callback)
		{
			IsLoggedIn = true;
			Answer(callback, new { granted_permissions = permissions });
		}

		public static void ShareLink(System.Uri contentURL, string contentTitle, string contentDescription, System.Uri photoURL, FacebookDelegate<IResult> callback)
		{
			Answer(callback, new { link = contentURL.ToString(), title = contentTitle, description = contentDescription, picture = photoURL.ToString() });
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IResult> callback)
		{
			Answer(callback, new { message, title, to });
		}

		static void Answer(FacebookDelegate<IResult> callback, object raw)
		{
			if (callback != null) callback(new Result { RawResult = JsonSerializer.Serialize(raw) });
		}
	}
}
