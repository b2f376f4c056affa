/*
 * Spawns a copy of the assigned prefab as a child of this object right away and then once every
 * second, for as long as this component lives. After a short initial wait, DoOnSubscribe makes the
 * first copy at subscription time and Interval makes one on each later tick.
 */
using System;
using System.Collections;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.CutNegiResult
{
    /// <summary>
    /// ネギストックビュー
    /// </summary>
    public class NegiStocks : MonoBehaviour, IView
    {
        /// <summary>
        /// ネギのオブジェクト
        /// </summary>
        [SerializeField] private GameObject negiStock;

        /// <summary>
        /// シェーダバグ対策猶予時間
        /// </summary>
        private readonly float YIELD_TIME = 0.1f;

        /// <summary>
        /// 生成時間
        /// </summary>
        private readonly float INTERVAL_TIME = 1f;

        #region Properties
        private GameObject NegiStock => negiStock;
        #endregion

        private IEnumerator Start()
        {
            yield return new WaitForSeconds(YIELD_TIME);

            Observable.Interval(TimeSpan.FromSeconds(INTERVAL_TIME))
                .DoOnSubscribe(CreateNegiStock)
                .Subscribe(_ => CreateNegiStock())
                .AddTo(this);
        }

        /// <summary>
        /// ネギストック生成
        /// </summary>
        private void CreateNegiStock()
        {
            // Copies are never removed here; each NegiStock destroys itself after its six-second
            // slide.
            Instantiate(NegiStock, transform);
        }
    }
}
