/*
 * Describes one balloon: its id, position, word and a reactive state that starts Invisible. It
 * also has a subject for raise-hand signals and the times it was opened and closed.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model {
    public class BalloonModel : IBalloonModel {
        public int Id { get; set; }
        public Vector3 Position { get; set; }
        public IWordModel WordModel { get; set; }
        public ReactiveProperty<BalloonState> State { get; set; } = new ReactiveProperty<BalloonState>( BalloonState.Invisible );
        public Subject<Unit> RaiseHandSubject { get; set; } = new Subject<Unit>();

        /// <summary>
        /// Converts the id to a zero-based student index. For example, Id 1 gives 0 and Id 3 gives
        /// 2.
        /// </summary>
        public int StudentIndex() {
            return (Id - 1);
        }
        /// <summary>開かれた時間</summary>
        public float LastOpenedAt { get; set; }
        /// <summary>閉じた時間</summary>
        public float LastClosedAt { get; set; }
    }
}
