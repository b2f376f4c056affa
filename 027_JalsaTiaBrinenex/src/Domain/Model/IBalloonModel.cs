using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UniRx;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model
{
    /// <summary>
    /// One speech balloon in the classroom; the times recorded here are used to track when it
    /// opened and closed.
    /// </summary>
    public interface IBalloonModel : IModel
    {
        /// <summary>
        /// 番号
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        Vector3 Position { get; set; }
        
        /// <summary>
        /// 生徒のindexを返す
        /// </summary>
        /// <returns></returns>
        int StudentIndex();

        /// <summary>
        /// 手が挙がった時に発火する
        /// </summary>
        Subject<Unit> RaiseHandSubject { get; set; }
        
        /// <summary>
        /// 状態
        /// </summary>
        ReactiveProperty<BalloonState> State { get; set; }
        
        /// <summary>
        /// 単語
        /// </summary>
        IWordModel WordModel { get; set; }
        
        /// <summary>
        /// 最後にバルーンが開いた時間
        /// </summary>
        float LastOpenedAt { get; set; }
        
        /// <summary>
        /// 最後にバルーンが閉じた時間
        /// </summary>
        float LastClosedAt { get; set; }
    }
}
