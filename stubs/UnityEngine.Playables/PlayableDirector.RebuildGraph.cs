// Stand-in for Unity's UnityEngine.Playables.PlayableDirector.RebuildGraph: the stand-in has no graph to rebuild.
namespace UnityEngine.Playables
{
    public partial class PlayableDirector
    {
        public void RebuildGraph() { }
    }
}
