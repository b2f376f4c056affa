// Stand-in for the Firebase Unity SDK's Firebase.Messaging: no token or message arrives unless Receive* is called.
using System;

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        /// <summary>Stand-in only: delivers a registration token to the subscribers.</summary>
        public static void ReceiveToken(string token)
        {
            Console.WriteLine($"[FirebaseMessaging] token {token}");
            TokenReceived?.Invoke(null, new TokenReceivedEventArgs { Token = token });
        }

        /// <summary>Stand-in only: delivers a message to the subscribers.</summary>
        public static void ReceiveMessage()
        {
            Console.WriteLine("[FirebaseMessaging] message");
            MessageReceived?.Invoke(null, new MessageReceivedEventArgs());
        }
    }

    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; set; }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
    }
}
