/*
 * Mutable number-area state: an observable number starting at zero and a settable position
 * starting at the origin.
 */
using UnityEngine;
using UniRx;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Domain.Model
{
    public class NumberAreaModel : INumberAreaModel
    {
        public ReactiveProperty<int> Number { get; set; } = new ReactiveProperty<int>(0);

        public Vector3 Position { get; set; } = new Vector3(0, 0, 0);
    }
}
