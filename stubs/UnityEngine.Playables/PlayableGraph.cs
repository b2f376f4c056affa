// Stand-in for Unity's UnityEngine.Playables.PlayableGraph: the graph a director builds to play an asset.
namespace UnityEngine.Playables
{
    public struct PlayableGraph
    {
    }
}
