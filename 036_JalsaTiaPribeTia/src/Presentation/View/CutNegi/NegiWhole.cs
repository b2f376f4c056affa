/*
 * Plays the show animation on each cut down unless a run is still going. AnimPlay sets the flag
 * and fires the trigger, then waits one frame for the state to change. It then waits until layer 0
 * passes 85% of its clip, and any cut downs arriving in the meantime are dropped.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class NegiWhole : MonoBehaviour, IView
    {
        Animator animator;
        bool isAnimPlay;

        readonly string ANIM_SHOW = "show";
        readonly float BREAK_TIME = 0.85f;

        void Start()
        {
            animator = GetComponent<Animator>();
            isAnimPlay = false;
            this.GetPresenter().OnCutDownAsObservable()
                .Where(_ => isAnimPlay == false)
                .Subscribe(_ => StartCoroutine(AnimPlay())).AddTo(this);
        }

        System.Collections.IEnumerator AnimPlay()
        {
            isAnimPlay = true;
            animator.SetTrigger(ANIM_SHOW);
            yield return null;
            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= BREAK_TIME)
            {
                yield return null;
            }
            isAnimPlay = false;
        }
    }
}
