// Stand-in for Unity's UnityEngine.Playables.Playable: a node of a playable graph.
namespace UnityEngine.Playables
{
    public struct Playable
    {
        public PlayableGraph Graph { get; private set; }

        public static Playable Create(PlayableGraph graph, int inputCount = 0) => new Playable { Graph = graph };
    }
}
