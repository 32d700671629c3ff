// Stand-in for Unity Ads (UnityEngine.Advertisements), written for this game: a rewarded video is always ready and always watched to the end.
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
        /// <summary>Always true: the game checks the network itself before asking.</summary>
        public static bool IsReady(string placementId)
        {
            return true;
        }

        /// <summary>Prints one line, then hands the callback Finished at once.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Host.Output("[ads] video " + placementId + " watched to the end");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
