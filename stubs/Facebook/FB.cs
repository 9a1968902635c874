// Stand-in for the Facebook SDK for Unity (not Facebook's code): a sign-in and a feed share that
// are answered at once on this machine, with no network.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    class Result : IResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        /// <summary>Logs in; the result tells the permissions granted.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<IResult> callback)
        {
            IsLoggedIn = true;
            callback(new Result { RawResult = "{\"granted_permissions\":\"" + string.Join(",", permissions) + "\"}" });
        }

        /// <summary>Prints the post; the result tells what was shared.</summary>
        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, Action<IResult> callback)
        {
            Console.WriteLine("[facebook: shared " + linkName + " " + link + "]");
            callback(new Result { RawResult = "{\"shared\":\"" + link + "\"}" });
        }
    }
}
