/*
 * Pairs a Sprite with its GUID; the second constructor finds the Sprite by looking up the GUID in
 * a map, such as a pool's SpriteMap.
 */
using System.Collections.Generic;
using ExtraCollection;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Model
{
	public class SpriteModel
	{
		public SpriteModel(Sprite sprite, string guid)
		{
			Sprite = sprite;
			GUID   = guid;
		}
		
		public SpriteModel(IDictionary<string, Sprite> map, string guid)
		{
			GUID   = guid;
			Sprite = map.GetOrDefault(guid);
		}

		public Sprite Sprite { get; private set; }

		public string GUID { get; private set; }
	}
}
