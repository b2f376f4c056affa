/*
 * Net model contract: a plain position, a reactive net state and a reactive boil state, plus a
 * voice clip and a bomb sprite that match the fields of INoodleBoilStateEntity.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;
using Enumerates = JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.Model
{
	public interface INetModel : IModel
	{
		Enumerates.NetPosition Position { get; set; }
		ReactiveProperty<Enumerates.NetState> State { get; set; }
		ReactiveProperty<Enumerates.NoodleBoilState> NoodleBoilState { get; set; }
		AudioClip Voice { get; set; }
		Sprite BombSprite { get; set; }
		void Reload();
	}
}
