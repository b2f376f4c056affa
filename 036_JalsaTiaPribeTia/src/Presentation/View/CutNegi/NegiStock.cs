/*
 * Draws the pile of cut pieces from the presenter's current stock count. A count of 0 hides the
 * image and resets it to the small sprite at the lowest height. Even counts from 2 to 8 show or
 * raise it, and 6 also swaps in the big sprite. Odd counts up to 9 leave it as it is.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class NegiStock : MonoBehaviour, IView
    {
        enum AnchorType
        {
            First,
            Second,
            Third,
            Fourth
        }

        [SerializeField] RectTransform negiStockRect;
        [SerializeField] Image negiStockImage;
        [SerializeField] Sprite negiStockSmall;
        [SerializeField] Sprite negiStockBig;
        [SerializeField] Animator changeAnimator;

        /// <summary>
        /// Found on this object in Start, unlike the change animator, which is assigned in the
        /// inspector.
        /// </summary>
        Animator upAnimator;

        /// <summary>
        /// Heights rise with y at 50, 95, 150 and 215. First is set at count 0 and kept when count
        /// 2 shows the image; Second is set at 4, Third at 6 and Fourth at 8.
        /// </summary>
        readonly Dictionary<AnchorType, Vector2> DicAnchorPos = new Dictionary<AnchorType, Vector2>
        {
            { AnchorType.First, new Vector2(0, 50f)},
            { AnchorType.Second, new Vector2(0, 95f)},
            { AnchorType.Third, new Vector2(0, 150f)},
            { AnchorType.Fourth, new Vector2(0, 215f)},
        };

        readonly string ANIM_CHANGE = "change";
        readonly string ANIM_UP = "up";

        RectTransform NegiStockRect { get => negiStockRect; }
        Image NegiStockImage { get => negiStockImage; }
        Sprite NegiStockSmall { get => negiStockSmall; }
        Sprite NegiStockBig { get => negiStockBig; }
        Animator ChangeAnimator { get => changeAnimator; }
        Animator UpAnimator { get => upAnimator; }

        void Start()
        {
            upAnimator = GetComponent<Animator>();

            this.GetPresenter().OnCurrentCutNegiStockAsObservable()
                .Subscribe(negiStock => NegiStockRender(negiStock))
                .AddTo(this);
        }

        void NegiStockRender(int stock)
        {
            switch (stock)
            {
                case 0:
                    // Resets fully so the next cycle starts small and low: hidden, small sprite,
                    // First height and matching size, then the change animation.
                    NegiStockImage.gameObject.SetActive(false);
                    NegiStockImage.sprite = NegiStockSmall;
                    NegiStockRect.anchoredPosition = DicAnchorPos[AnchorType.First];
                    NegiStockRect.sizeDelta = GetSizeDelta(NegiStockSmall);
                    ChangeAnimator.SetTrigger(ANIM_CHANGE);
                    break;
                case 1:
                    break;
                case 2:
                    NegiStockImage.gameObject.SetActive(true);
                    UpAnimator.SetTrigger(ANIM_UP);
                    break;
                case 3:
                    break;
                case 4:
                    NegiStockRect.anchoredPosition = DicAnchorPos[AnchorType.Second];
                    UpAnimator.SetTrigger(ANIM_UP);
                    break;
                case 5:
                    break;
                case 6:
                    // Sprite and size change together, so the rect matches the big texture before
                    // the up animation runs.
                    NegiStockImage.sprite = NegiStockBig;
                    NegiStockRect.sizeDelta = GetSizeDelta(NegiStockBig);
                    NegiStockRect.anchoredPosition = DicAnchorPos[AnchorType.Third];
                    UpAnimator.SetTrigger(ANIM_UP);
                    break;
                case 7:
                    break;
                case 8:
                    NegiStockRect.anchoredPosition = DicAnchorPos[AnchorType.Fourth];
                    UpAnimator.SetTrigger(ANIM_UP);
                    break;
                case 9:
                    break;
                // Any count above 9 or below 0 lands here, for example 10 or -1. It hides the
                // image but keeps the sprite, size and height from the last step.
                default:
                    NegiStockImage.gameObject.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// 引数のスプライトからサイズを算出します
        /// </summary>
        /// <returns>スプライトのサイズをVector2型に変換</returns>
        Vector2 GetSizeDelta(Sprite sprite)
        {
            // Uses the texture size in pixels; for example, a 64 by 128 texture gives (64, 128).
            return new Vector2(sprite.texture.width, sprite.texture.height);
        }
    }
}
