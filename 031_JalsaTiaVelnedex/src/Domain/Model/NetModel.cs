/*
 * Holds a net's reactive state and noodle boil state alongside its position, voice clip and bomb
 * sprite; Reload resets only the two reactive values, to Wait and VeryHard.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class NetModel : INetModel
    {
        /// <summary>
        /// Both start at the enum default until Reload sets explicit values.
        /// </summary>
        public ReactiveProperty<NetState> State { get; set; } = new ReactiveProperty<NetState>();
        public ReactiveProperty<NoodleBoilState> NoodleBoilState { get; set; } = new ReactiveProperty<NoodleBoilState>();

        public NetPosition Position { get; set; }
        public AudioClip Voice { get; set; }
        public Sprite BombSprite { get; set; }


        public void Reload()
        {
            State.Value = JalsaTia.Velnedex.Domain.Enumerates.NetState.Wait;
            NoodleBoilState.Value = Velnedex.Domain.Enumerates.NoodleBoilState.VeryHard;
        }
    }
}
