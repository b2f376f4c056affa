// Stand-in for OPTPiX SpriteStudio's player components: an animation's frames are art, so a play ends on the next frame and reports it.
using UnityEngine;

public class Library_SpriteStudio
{
    public delegate bool FunctionCallBackPlayEnd(Script_SpriteStudio_Root scriptRoot, GameObject objectControl);
}

public class Script_SpriteStudio_Root : MonoBehaviour
{
    public enum PlayStyle { NO_CHANGE, NORMAL, PINGPONG }

    public Library_SpriteStudio.FunctionCallBackPlayEnd FunctionPlayEnd;
    public Material[] TableMaterial = new Material[0];
    public int TimesPlay, FrameNoNow, FrameNoEnd;
    bool playing, paused;

    // The animation list is art: every name finds the first animation.
    public int IndexGetAnimation(string name) => 0;

    public bool AnimationPlay(int index, int timesPlay, int frameInitial, float rateSpeed, PlayStyle style, string labelStart, int frameOffsetStart, string labelEnd, int frameOffsetEnd)
    {
        TimesPlay = timesPlay;
        FrameNoNow = FrameNoEnd;
        playing = true;
        return true;
    }

    public void AnimationPause(bool flagSwitch) => paused = flagSwitch;

    void Update()
    {
        if (!playing || paused) return;
        playing = false;
        FunctionPlayEnd?.Invoke(this, gameObject);
    }
}

public class Script_SpriteStudio_ManagerDraw : MonoBehaviour
{
    public Camera CameraTarget;
    public void DrawSet(Script_SpriteStudio_Root scriptRoot) { }
}

public class Script_SpriteStudio_ControlPrefab : MonoBehaviour
{
    public Object PrefabUnderControl;
}
