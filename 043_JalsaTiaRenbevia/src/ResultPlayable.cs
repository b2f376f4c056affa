/*
 * Timeline asset that creates an empty playable with no behaviour attached.
 */
using System;
using UnityEngine.Playables;

[Serializable]
public class ResultPlayable : PlayableAsset
{
	public override Playable CreatePlayable(PlayableGraph graph, UnityEngine.GameObject go)
	{
		return Playable.Create(graph);
	}
}
