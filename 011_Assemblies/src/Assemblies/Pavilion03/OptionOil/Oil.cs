/*
 * Bottle of new oil that the player drags downward to pour. Preparation picks its image from the
 * ordered option and its spot from the car model. A drag that reaches low enough on the canvas
 * calls the container's PourInNewOil once, and the container then deactivates the bottle and plays
 * PourIn.
 */
using System.Collections;

using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion03.OptionOil
{
    public class Oil : Image, IAssemblySprite
    {
        /// <summary>
        /// The list is indexed by the car model as an integer, so models 0 to 4 are covered; model
        /// 1, for example, starts at (750, 150).
        /// </summary>
        static readonly Vector2[] POSITION_LIST = new Vector2[] {
            new Vector2(800, 150),
            new Vector2(750, 150),
            new Vector2(830, 150),
            new Vector2(830, 150),
            new Vector2(950, 50)
        };

        bool poured = false;

        public Oil()
        {
        }

        /// <summary>
        /// アセンブリ処理の事前登録
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // The option's integer value plus one gives the two-digit number, so a value of 1
                // loads "oli_02_01".
                imageName = "oli_{0:D2}_01"
                    .Sprintf((int)Models.Pavilion03.GameData.instance.orderOption + 1);
                position = POSITION_LIST [(int)Models.Pavilion03.Car.instance.model];

                return true;
            });
        }

        /// <summary>
        /// アセンブリのスタート
        /// </summary>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            AddEventHandler(EventTriggerType.Drag, OnDrag);
        }

        //---
        
        /// <summary>
        /// 新しい油が選択できる
        /// </summary>
        public void Activate()
        {
            eventReceivable = true;
        }

        /// <summary>
        /// 新しい油を選択できなくする
        /// </summary>
        public void Deactivate()
        {
            eventReceivable = false;
        }
        
        /// <summary>
        /// 表示
        /// </summary>
        public void Show()
        {
            FadeIn(0.5f);
        }

        /// <summary>
        /// 油を注ぐ
        /// </summary>
        public void PourIn()
        {
            sequence.Init("PourInNewOil")
                .RotateToZWithWait(this, 0f, 1f)
                .Add(() => {
                        // After the 1 s rotation to 0, sorting order drops by 10 and a sprite
                        // animation is attached using the same "oli_NN_" prefix as the still
                        // image.
                        sortingOrder -= 10;
                        ZennoVik.Behaviours.SpriteAnimation.AddComponentTo(this, "oli_{0:D2}_".Sprintf((int)Models.Pavilion03.GameData.instance.orderOption + 1), 1);
                    })
                .Wait(1f)
                .PlaySE(Container.RESOURCE_PREFIX + "SE_oil")
                .Run();
        }
        
        /// <summary>
        /// 表示を終えようとしている
        /// </summary>
        public void Hide()
        {
            FadeOut(0.5f);
        }
        
        // ドラッグイベント
        void OnDrag(PointerEventData eventData)
        {
            if (poured) {
                return;
            }

            // The screen point goes to world space through the 2D camera and is then divided by
            // the canvas x scale to get canvas units; with a scale of 0.5, a world y of 40 gives
            // 80, which is below 100, so pouring starts.
            if ((Root.instance.camera2D.ScreenToWorldPoint(eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x).y < 100f) {
                // The flag is set before the container is called and is never cleared, so later
                // drag events return early and the pour request fires only once.
                poured = true;
                Container.instance.PourInNewOil();
            }
        }
    }
}
