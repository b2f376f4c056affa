/*
 * Soap bubble sprite. Awake picks a random size, Prepare waits for an index and then builds the
 * image name and a drift target, and Perform grows, moves, fades in and animates the bubble. The
 * index later decides which hand it is attached to, and Hide fades it out before destroying it.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Behaviour;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// バブル
    /// </summary>
    public class WashBubble : Image, IAssemblySprite
    {
        private enum Type
        {
            Large,
            Medium,
            Small
        }
        
        private Type type;

        public int index = -1;
        public bool isMoveY = true;

        private Vector2 targetPosition;
        
        public override void Awake()
        {
            base.Awake();
            // The integer Random.Range excludes its maximum, so the + 1 lets Small be picked: the
            // range 0 to 3 yields 0, 1 or 2.
            type = (Type)Random.Range((int)Type.Large, (int)Type.Small + 1);
        }
        
        public override void Prepare() 
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // -1 means the creator has not assigned an index yet; WashArea sets one right
                // after Instantiate.
                if (index == -1)
                {
                    return false;
                }
                
                // For example, Medium gives the image name "bubble_medium01".
                imageName = StringExtension.Sprintf("bubble_{0}01", type.ToString().ToLower());

                // x drifts up to 175 either way from the current x, while y is a fresh value
                // between -175 and 175.
                targetPosition = new Vector2(position.x + Random.Range(-175f, 175f), 
                    Random.Range(-175f, 175f));
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());
            ResourceLoader.instance.PlaySE("Pavilion06/Prepare/SE_bubble", true);

            this.ScaleTo(Vector3.one, 1, EaseType.linear);

            // x eases out and y eases in over the same 1 s, which curves the path; bubbles from
            // MakeBubbleAdditional skip the y move.
            this.MoveToX(targetPosition.x, 1, EaseType.easeOutSine);
            if (isMoveY)
            {
                this.MoveToY(targetPosition.y, 1, EaseType.easeInSine);
            }
            this.FadeIn(2, EaseType.linear);
            SpriteAnimation.AddComponentTo(this, StringExtension.Sprintf("bubble_{0}0", type.ToString().ToLower()), 2);
        }

        public void ChangeParentToHand(WashHandLeft left, WashHandRight right)
        {
            // Even indices go to the left hand and odd to the right: index 4 goes left, index 7
            // goes right.
            if (index % 2 == 0)
            {
                transform.SetParent(left.transform);
            }
            else
            {
                transform.SetParent(right.transform);
            }
        }

        public void Hide()
        {
            this.FadeOut(2, EaseType.linear);
            // The 2.05 s delay lets the 2 s fade finish before destruction.
            Destroy(gameObject, 2.05f);
        }
    }
}
