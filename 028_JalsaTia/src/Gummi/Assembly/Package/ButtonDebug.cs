/*
 * On pointer-down, unlocks every package and marks each one as shown with its new badge hidden.
 * Every stage is marked cleared with three stars, the game is saved and the package scene is
 * loaded again through the loading manager. CanvasManager.Start keeps this button active only in
 * debug builds.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;

using UniRx;
using UniRx.Triggers;

using UnityModule;

using JalsaTia.Gummi.Model;
using JalsaTia.Gummi.Manager;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class ButtonDebug : UIBehaviour
    {
        public ButtonDebug()
            : base()
        {
        }

        protected override void Start()
        {
            this
                .OnPointerDownAsObservable()
                .Subscribe(OnPointerDown);
        }

        void Update()
        {
        }

        private void OnPointerDown(PointerEventData eventData)
        {
            // Setting this flag makes PackageScrollRect.StartPlayableAnimation start the tap
            // animation on any package, not just the first.
            Singleton<Manager.Game>.Instance.SetCanPlayAllPackages();

            Model.Manager.Instance.Game.PackList.ForEach(package =>
                {
                    package.Shown = true;
                    package.HideNewBadge = true;

                    package.StageList.ForEach(stage =>
                        {
                            stage.Cleared = true;
                            stage.StarCount = 3;
                        });
                });

            var game = Model.Manager.Instance.Game;
            // Saving before the reload means the rebuilt package scene reads the changed data.
            game.Save();

            // Loads Gummi_Package again, so Content.Start rebuilds the package list from the saved
            // state.
            new Common.Loading.Manager()
                .Show("Gummi", "Gummi_Package", new string[] { "Gummi_Package" });
        }
    } // end of class ButtonDebug
} // end of namespace Package
