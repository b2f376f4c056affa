// Stand-in for Unity's UnityEngine.UserAuthorization and Application's authorization calls: the
// granted kinds are a plain set callers fill; a request asks no one and completes at once.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static partial class Application
    {
        public static readonly HashSet<UserAuthorization> Authorized = new HashSet<UserAuthorization>();

        public static bool HasUserAuthorization(UserAuthorization mode) => Authorized.Contains(mode);

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            var operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
    }
}
