/*
 * Pairs a reactive number, 0 at first, with a position that starts at the origin.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model {
    public class NumberAreaModel : INumberAreaModel {
        public ReactiveProperty<int> Number { get; set; } = new ReactiveProperty<int>( 0 );
        public Vector3 Position { get; set; } = new Vector3( 0, 0, 0 );
    }
}
