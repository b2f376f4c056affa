/*
 * Keeps this object's world x equal to the ziploc's every frame, leaving its own y and z
 * unchanged.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// Ziplocの背面のコンポーネント
    /// </summary>
    public class ZiplocBackside : MonoBehaviour, IView
    {
        [SerializeField]
        Transform ziplocTrans;
        Transform ZiplocTrans { get { return ziplocTrans; } }
        Transform Trans { get; set; }

        /// <summary>
        /// Start
        /// </summary>
        void Start()
        {
            Trans = GetComponent<Transform>();

            // LateUpdate runs after all Update calls, so it picks up any ziploc movement made in
            // Update during the same frame.
            this
            .LateUpdateAsObservable()
            .Subscribe(_ =>
            {
                var pos = Trans.position;
                pos.x = ziplocTrans.position.x;
                Trans.position = pos;
            }).AddTo(this);
        }
    }
}
