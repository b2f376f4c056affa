/*
 * Shows one make-up slot of the avatar, chosen by the serialized MakeType and MakeSub. In the Make
 * scene it subscribes to the presenter's sprite stream for that slot. It then swaps in each new
 * sprite, sometimes spawning a short-lived effect. In Title, Sticker and Result it fetches the
 * stored sprite for the slot once. In BaseMake, Awake disables it so it does nothing.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter.Component;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class Make:
        AvatarBaseView
    {
        //-------------------------------------------------------------
        // Serialize field.

        [SerializeField]
        private MakeType makeType;
        /// <summary>
        /// Together with makeType, this selects which make-up stream or stored image this slot
        /// uses.
        /// </summary>
        [SerializeField]
        private bool makeSub;
        /// <summary>
        /// Optional effect spawned when a sprite arrives. When it is left null, no effect is
        /// spawned.
        /// </summary>
        [SerializeField]
        private GameObject prefabEffect;
        //-------------------------------------------------------------

        //-------------------------------------------------------------
        // Property.

        private IAvatarMakePresenter MakePresenter { get; set; }
        private IAvatarResultPresenter ResultPresenter { get; set; }

        public MakeType MakeType => makeType;
        public bool MakeSub => makeSub;

        private GameObject PrefabEffect => prefabEffect;

        private Image Image { get; set; }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        protected override void Awake () {
            base.Awake();

            Activation();
        }

        private void Activation () {

            var currentSceneName = GetCurrentSceneName();

            switch (currentSceneName) {
                case SceneName.BaseMake:
                    // BaseMake is missing from Start's switch, but Start is never reached there
                    // because the component is disabled here.
                    enabled = false;
                    break;

                case SceneName.Title:
                case SceneName.Make:
                case SceneName.Sticker:
                case SceneName.Result:
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        protected override void Start () {
            base.Start();

            var currentSceneName = GetCurrentSceneName();
            switch ( currentSceneName) {
            case SceneName.Make:
                InitializeForMakeScene();
                StartObservingOnMakeUp();
                break;

            case SceneName.Title:
            case SceneName.Sticker:
            case SceneName.Result:
                // These scenes only show what was chosen earlier, so the sprite comes from the
                // result presenter instead of a live stream.
                InitializeForResultScene();
                MakedUp();
                break;

            default:
                throw new NotImplementedException();
            }
        }

        private void InitializeForMakeScene () {
            MakePresenter = this.GetPresenter<IAvatarMakePresenter>();
            // Both initialisers fetch the same Image component. Only the presenter type differs
            // between scenes.
            Image = GetComponent<Image>();
        }

        private void InitializeForResultScene () {
            ResultPresenter = this.GetPresenter<IAvatarResultPresenter>();
            Image = GetComponent<Image>();
        }
        //-------------------------------------------------------------


        //-------------------------------------------------------------
        private void StartObservingOnMakeUp () {
            // Only sprites for this slot's MakeType and MakeSub reach OnMakeUp.
            MakePresenter.OnMakeUpAsObservable( MakeType, MakeSub )
                .Subscribe( OnMakeUp )
                .AddTo( this );
        }

        private void OnMakeUp (Sprite sprite) {

            // A sprite whose name contains "00" gets no effect. Example: a sprite named x01 spawns
            // the effect, while x00 and x100 do not, because both contain "00".
            var isNotFollowingEntity = !sprite.name.Contains("00");
            if (PrefabEffect != null && isNotFollowingEntity) {
                // The effect is parented to this slot and destroyed after 2 seconds.
                Destroy( Instantiate( PrefabEffect, transform), 2f);
            }

            MakeUp( sprite);
        }

        private void MakeUp (Sprite sprite) {
            Image.sprite = sprite;
            // SetNativeSize resizes the rect to the sprite's own pixel size, so slots with
            // differently sized sprites need no fixed layout.
            Image.SetNativeSize();
            // Enabling the Image makes the slot visible once a sprite is assigned.
            Image.enabled = true;
        }

        private void MakedUp () {
            // A null result means nothing is stored for this slot, and the Image is left as it is.
            var makedUp = ResultPresenter.GetAvatarMakeUpImage( MakeType, MakeSub);
            if (makedUp != null) {
                MakeUp( makedUp);
            }
        }
        //-------------------------------------------------------------
    }
}
