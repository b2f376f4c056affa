/*
 * Models a can of one Juice kind with an optional fixed map position. Unknown is 0, so an unset
 * Juice field reads as Unknown.
 */
using UnityEngine;

namespace Models.Pavilion05.Entity
{
	public class Can : Base
	{
		public enum Juice
		{
			Unknown = 0,
			Miu,
			MiuLemon,
			MiuActive,
			Mugicha600,
			Ocha600,
			MilkCoffee,
			EnergyGym,
			SodaJerry,
			MiuApple,
			PeachNectar,
			FruitsOre,
			Ocha300,
			Blend,
			BlendUmami,
			Barista200,
			Barista300,
			BaristaBlack300,
			Demitasse,
		}

		private Juice _juice;

		public Can(Juice juice) {
			this._juice = juice;
		}

		public Can(Juice juice, Vector2 position) {
			this._juice = juice;
			this._position = position;
		}

		public Juice juice {
			get {
				return this._juice;
			}
			set {
				this._juice = value;
			}
		}

		private Vector2 _position;
		/// <summary>
		/// Read-only; the one-argument constructor leaves it at Vector2.zero.
		/// </summary>
		public Vector2 position{
			get { return _position; }
		}
	}
}
