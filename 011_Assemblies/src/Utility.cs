using System.Collections.Generic;

// The pavilions' play-count report, sent to the server API's count-play address.
public static class Utility
{
    public class API : ZennoVik.Utilities.API
    {
        public static void SendCountPlay(int type)
        {
            ZennoVik.Utilities.HTTP.POST(CreateURL(Constant.API_URI_COUNT_PLAY), new Dictionary<string, object> { { "type", type } },
                onFailureDelegate: (code, message) => UnityEngine.Debug.LogError("count play: " + code + " " + message));
        }
    }
}
