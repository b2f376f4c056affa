/*
 * Holds a number area's observable number and its settable Vector3 position.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Life.Domain.Model
{
    public interface INumberAreaModel :
        IModel
    {
        ReactiveProperty<int> Number { get; set; }
        Vector3 Position { get; set; }
    }
}
