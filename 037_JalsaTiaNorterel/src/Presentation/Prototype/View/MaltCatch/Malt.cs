/*
 * A falling malt piece configured from a MaltModel. Initialize stores the model, gives the object
 * a downward constant speed, sizes the image and collider to the model's sprite size, and then
 * activates the object. Its dismiss stream forwards the ObjectDisposable's events to the spawner,
 * and PointObject reads Model to decide scoring.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UniRx.Toolkit;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Flow.Domain.Model;
using CAFU.Flow.Domain.Repository;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.MaltCatch;

namespace JalsaTia.Norterel.Presentation.Prototype.View.MaltCatch
{
    /// <summary>
    /// 麦の芽
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Malt : MonoBehaviour
    {
        public Image Image;

        public BoxCollider2D Collider;

        public ObjectDisposable ObjectDisposable;

        private ObjectConstantMove ConstantMove;

        public MaltModel Model { get; private set; }

        public IObservable<GameObject> OnDismissAsObservable => ObjectDisposable.OnDismissAsObservable;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(MaltModel model)
        {
            Model = model;
            ConstantMove = gameObject.AddOrGetComponent<ObjectConstantMove>();
            // Speed is negated on Y, so a model speed of 100 moves the malt down 100 local units
            // per second.
            ConstantMove.ConstantSpeed = new Vector3(0f, -model.Speed, 0f);

            Image.sprite = model.Sprite;
            GetComponent<RectTransform>().sizeDelta = model.SpriteSize;

            Collider.size = model.SpriteSize;

            gameObject.SetActive(true);
        }
    }
}
