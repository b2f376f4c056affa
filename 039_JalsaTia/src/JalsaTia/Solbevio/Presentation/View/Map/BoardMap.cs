/*
 * In Awake, gives each tile its array index as its position plus the shared sprites, so GetTile(n)
 * returns the tile at position n.
 */
using JalsaTia.Solbevio.Application.Enumerates;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.Map
{
	public class BoardMap : MonoBehaviour
	{
		public MapTile[] Tiles;
		public MasuSprites MasuSprites;

		void Awake ()
		{
			for (int i = 0; i < Tiles.Length; i++) {
				Tiles [i].TilePosition = i;
				Tiles [i].MasuSprites = MasuSprites;
			}
		}

		public MapTile GetTile(int position) {
			return Tiles [position];
		}
	}

}
