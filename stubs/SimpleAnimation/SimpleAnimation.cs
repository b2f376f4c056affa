// Stand-in for Unity's SimpleAnimation component (global namespace): its clips are art, missing here,
// so a state played ends at once and shows nothing.
public class SimpleAnimation : UnityEngine.MonoBehaviour
{
    public string CurrentState { get; private set; }
    public bool isPlaying => false;
    public void Play(string stateName) => CurrentState = stateName;
    public bool IsPlaying(string stateName) => false;
    public void Stop() => CurrentState = null;
}
