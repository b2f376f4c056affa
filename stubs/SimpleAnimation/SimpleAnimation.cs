// Stand-in for Unity's SimpleAnimation component (global namespace): its clips are art, missing here, so playing shows nothing.
public class SimpleAnimation : UnityEngine.MonoBehaviour
{
    public void Play(string stateName) { }
    public void Stop() { }
}
