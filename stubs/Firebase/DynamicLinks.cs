// Stand-in for the Firebase Unity SDK's Firebase.DynamicLinks: no link arrives unless Receive is called.
using System;

namespace Firebase.DynamicLinks
{
    public static class DynamicLinks
    {
        public static event EventHandler<ReceivedDynamicLinkEventArgs> DynamicLinkReceived;

        /// <summary>Stand-in only: delivers a link to the subscribers, as the SDK does when one opens the app.</summary>
        public static void Receive(Uri url)
        {
            Console.WriteLine($"[DynamicLinks] received {url}");
            DynamicLinkReceived?.Invoke(null, new ReceivedDynamicLinkEventArgs { ReceivedDynamicLink = new ReceivedDynamicLink { Url = url } });
        }
    }

    public class ReceivedDynamicLinkEventArgs : EventArgs
    {
        public ReceivedDynamicLink ReceivedDynamicLink { get; set; }
    }

    public class ReceivedDynamicLink
    {
        public Uri Url { get; set; }
    }
}
