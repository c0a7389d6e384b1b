// Stand-in for Unity Ads (UnityEngine.Advertisements); there is no ad network here. Once initialized with
// a game id, a video is ready, and showing it prints and reports it watched to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) => initialized = !string.IsNullOrEmpty(gameId);

		public static bool IsReady(string zone) => initialized;

		public static void Show(string zone, ShowOptions options)
		{
			Console.WriteLine("Video ad shown: " + (zone ?? "default"));
			options.resultCallback(ShowResult.Finished);
		}
	}
}
