/*
 * The body of a point dialog window. Its prepare delegate waits for DialogParent to link itself,
 * then picks the window image from the parent's dialog type. Perform adds a close button and,
 * depending on the type, Yes and No buttons or an Agree button, each wired to the parent's
 * callbacks. Close shrinks this window and asks the parent to hide over the same 0.5 s.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Common.PointDialog {
    public partial class DialogContent : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

        #region variables

        /// <summary>
        /// Set by DialogParent right after Instantiate. The prepare delegate and every button
        /// callback read it.
        /// </summary>
        public DialogParent parent;

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(() => {

                // Reports false until DialogParent assigns parent, which can happen only after
                // Instantiate has returned.
                if (parent == null) { return false; }

                // Each type has its own window image; for example, UsePointConfirm gives
                // "window_03". Unknown matches no case and leaves imageName unchanged.
                switch (parent.dialogType) {

                    case DialogParent.DialogType.Stamina:
                        
                        imageName = "window_01";
                        break;
                    
                    case DialogParent.DialogType.NotInstalled:
                        
                        imageName = "window_02";
                        break;
                        
                    case DialogParent.DialogType.UsePointConfirm:
                        
                        imageName = "window_03";
                        break;
                        
                    case DialogParent.DialogType.UsePointComplete:
                        
                        imageName = "window_04";
                        break;
                        
                    case DialogParent.DialogType.UsePointNotEnough:
                        
                        imageName = "window_05";
                        break;
                        
                    case DialogParent.DialogType.UsePointFailed:
                        
                        imageName = "window_06";
                        break;
                }

                return true;
            });
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());

            // Chosen once, at Perform time. When the parent has a No callback, the close button
            // calls the same callback as No; otherwise it runs Close.
            if (parent.onPointerDownNoDelegate != null) {

                Instantiate<DialogButtonClose>().onPointerDownDelegate = () => {

                    parent.onPointerDownNoDelegate();
                };
                
            } else {

                Instantiate<DialogButtonClose>().onPointerDownDelegate = () => {

                    Close();
                };
            }

            // Stamina and UsePointConfirm get Yes and No, while NotInstalled and UsePointNotEnough
            // get Agree. UsePointComplete and UsePointFailed keep only the close button. Each
            // lambda reads the parent callback when pressed, so a callback assigned after Perform
            // still runs.
            switch (parent.dialogType) {

                case DialogParent.DialogType.Stamina:
                case DialogParent.DialogType.UsePointConfirm:
                    
                    Instantiate<DialogButtonYes>().onPointerDownDelegate = () => {

                        if (parent.onPointerDownYesDelegate != null) {

                            parent.onPointerDownYesDelegate();
                        }
                    };

                    Instantiate<DialogButtonNo>().onPointerDownDelegate = () => {

                        if (parent.onPointerDownNoDelegate != null) {

                            parent.onPointerDownNoDelegate();
                        }
                    };
                    break;
                        
                case DialogParent.DialogType.NotInstalled:
                case DialogParent.DialogType.UsePointNotEnough:                    

                    Instantiate<DialogButtonAgree>().onPointerDownDelegate = () => {

                        if (parent.onPointerDownAgreeDelegate != null) {

                            parent.onPointerDownAgreeDelegate();
                        }
                    };
                    break;
                        
                case DialogParent.DialogType.UsePointComplete:
                    break;
                        
                case DialogParent.DialogType.UsePointFailed:
                    break;
            }
            
        }

        void Close() {

            // Hide(0.5) starts the same shrink on this content, plays the back sound and destroys
            // the parent object 0.55 s later.
            ScaleTo(Vector3.zero, 0.5f, ZennoVik.Tweens.EaseType.easeInBack);
            parent.Hide(0.5f);
        }

        #endregion
    }
}
