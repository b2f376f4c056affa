/*
 * Picks one of four result displays when the result scene starts. It chooses a clip from the
 * stage's best move count, the earned star count and the moves used, all read from the Game
 * singleton. PlayAnimation only decides a pair of indices. PlayAnimationClip swaps that clip into
 * the chosen display's Animator through an override controller and activates the display.
 * goResults and the four clip lists are lined up by index, so goResults entry n uses
 * AnimationClips_0(n+1). Any combination the switch does not list leaves every display inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityModule;
using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Model;

namespace JalsaTia.Gummi.Assembly.Game_Result
{
    public class CanvasManager : MonoBehaviour
    {
        /// <summary>
        /// Needs at least four displays at indices 0 to 3, matching the clip lists; only
        /// PlayAnimationClip activates them.
        /// </summary>
        [SerializeField] private List<GameObject> goResults;
        public List<GameObject> GoResults
        {
            get
            {
                return goResults;
            }
        }

        /// <summary>
        /// Clips for display 0, which is only ever used with clip index 0, so one clip is enough.
        /// </summary>
        [SerializeField] private List<AnimationClip> animationClips_01;
        public List<AnimationClip> AnimationClips_01
        {
            get
            {
                return animationClips_01;
            }
        }

        /// <summary>
        /// Clips for display 1. Indices 0 and 1 are used; index 1 only when the best count is 5 or
        /// more.
        /// </summary>
        [SerializeField] private List<AnimationClip> animationClips_02;
        public List<AnimationClip> AnimationClips_02
        {
            get
            {
                return animationClips_02;
            }
        }

        /// <summary>
        /// Clips for display 2. Index 0 is used for best counts 3–4, index 1 for 5–8, and index 2
        /// only for 7–8, so three clips are needed.
        /// </summary>
        [SerializeField] private List<AnimationClip> animationClips_03;
        public List<AnimationClip> AnimationClips_03
        {
            get
            {
                return animationClips_03;
            }
        }

        /// <summary>
        /// Clips for display 3, the three-star result. Index 0 is used for best counts 1–2, 1 for
        /// 3–4, 2 for 5–6 and 3 for 7–8.
        /// </summary>
        [SerializeField] private List<AnimationClip> animationClips_04;
        public List<AnimationClip> AnimationClips_04
        {
            get
            {
                return animationClips_04;
            }
        }

        private List<List<AnimationClip>> animationClips;
        /// <summary>
        /// Built once on first read in the order 01 to 04, so the outer index equals the display
        /// index.
        /// </summary>
        public List<List<AnimationClip>> AnimationClips
        {
            get
            {
                if(animationClips==null)
                {
                    animationClips = new List<List<AnimationClip>>();
                    animationClips.Add(AnimationClips_01);
                    animationClips.Add(AnimationClips_02);
                    animationClips.Add(AnimationClips_03);
                    animationClips.Add(AnimationClips_04);
                }

                return animationClips;
            }
        }

        // Unity

        void Start()
        {
            // Runs once when the scene starts. The Game singleton's Stage, Stars and MovesCount
            // must already hold the finished round.
            PlayAnimation();
        }

        void Update()
        {

        }

        // Other

        void PlayAnimation()
        {
            // The outer switch is the stage's best move count. Only 1 to 8 are handled; any other
            // value plays nothing.
            switch (UnityModule.Singleton<Manager.Game>.Instance.Stage.BestMovesCount)
            {
                // For best counts 1 and 2, two stars always give display 1 with clip 0, whatever
                // the move count.
                case 1:
                case 2:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;

                        // 2** clear-two-star-and-two-stack
                        case 2:
                            PlayAnimationClip(1, 0);
                            break;

                        // 3 full-star-clear
                        case 3:
                            PlayAnimationClip(3, 0);
                            break;
                    }
                    break;

                // 3手
                case 3:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;
                        
                        case 2:
                            // With two stars, the move count decides: best plus one (4) gives
                            // display 2 and best plus two (5) gives display 1. Other move counts
                            // play nothing.
                            switch(UnityModule.Singleton<Manager.Game>.Instance.MovesCount)
                            {
                                // 2** 
                                case 4:
                                    PlayAnimationClip(2, 0);
                                    break;

                                // 2*
                                case 5:
                                    PlayAnimationClip(1, 0);
                                    break;
                            }
                            break;
                        
                        // Three stars at best 3 or 4 use the second full-star clip.
                        case 3:
                            PlayAnimationClip(3, 1);
                            break;
                    }
                    break;

                // 4手
                case 4:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;
                        
                        case 2:
                            switch(UnityModule.Singleton<Manager.Game>.Instance.MovesCount)
                            {
                                // 2** 
                                case 5:
                                    PlayAnimationClip(2, 0);
                                    break;

                                // 2*
                                case 6:
                                    PlayAnimationClip(1, 0);
                                    break;
                            }
                            break;
                        
                        case 3:
                            PlayAnimationClip(3, 1);
                            break;
                    }
                    break;
                case 5:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;
                        
                        case 2:
                            // From best 5 on, a third tier appears: 6 moves play display 2 clip 1,
                            // 7 moves display 1 clip 1, and 8 moves display 1 clip 0.
                            switch(UnityModule.Singleton<Manager.Game>.Instance.MovesCount)
                            {
                                // 2** 
                                case 6:
                                    PlayAnimationClip(2, 1);
                                    break;

                                // 2*
                                case 7:
                                    PlayAnimationClip(1, 1);
                                    break;

                                case 8:
                                    PlayAnimationClip(1, 0);
                                    break;
                            }
                            break;
                        
                        case 3:
                            PlayAnimationClip(3, 2);
                            break;
                    }
                    break;
                case 6:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;
                        
                        case 2:
                            switch(UnityModule.Singleton<Manager.Game>.Instance.MovesCount)
                            {
                                // 2** 
                                case 7:
                                    PlayAnimationClip(2, 1);
                                    break;

                                // 2*
                                case 8:
                                    PlayAnimationClip(1, 1);
                                    break;

                                case 9:
                                    PlayAnimationClip(1, 0);
                                    break;
                            }
                            break;
                        
                        case 3:
                            PlayAnimationClip(3, 2);
                            break;
                    }
                    break;
                case 7:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;
                        
                        case 2:
                            // Best 7 and 8 spread two stars over four move counts. For example,
                            // best 7 with 9 moves plays display 2 with clip 1, which puts
                            // AnimationClips_03[1] in place of Show3.
                            switch(UnityModule.Singleton<Manager.Game>.Instance.MovesCount)
                            {
                                // 2** 
                                case 8:
                                    PlayAnimationClip(2, 2);
                                    break;

                                // 2*
                                case 9:
                                    PlayAnimationClip(2, 1);
                                    break;

                                case 10:
                                    PlayAnimationClip(1, 1);
                                    break;

                                case 11:
                                    PlayAnimationClip(1, 0);
                                    break;
                            }
                            break;
                        
                        case 3:
                            PlayAnimationClip(3, 3);
                            break;
                    }
                    break;
                case 8:
                    switch (UnityModule.Singleton<Manager.Game>.Instance.Stars.StarCount)
                    {
                        // 1*** clear-one-star
                        case 1:
                            PlayAnimationClip(0, 0);
                            break;
                        
                        case 2:
                            switch(UnityModule.Singleton<Manager.Game>.Instance.MovesCount)
                            {
                                // 2** 
                                case 9:
                                    PlayAnimationClip(2, 2);
                                    break;

                                // 2*
                                case 10:
                                    PlayAnimationClip(2, 1);
                                    break;

                                case 11:
                                    PlayAnimationClip(1, 1);
                                    break;

                                case 12:
                                    PlayAnimationClip(1, 0);
                                    break;
                            }
                            break;
                        
                        case 3:
                            PlayAnimationClip(3, 3);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Override keys by display index. Displays 2 and 3 both replace a clip named Show3, each
        /// in its own controller.
        /// </summary>
        private static readonly string[] DEFAULT_ANIMATION_CLIP_NAMES = { "Show1", "Show2", "Show3", "Show3" };
        void PlayAnimationClip(int resultIndex, int clipIndex)
        {
            var animator = goResults[resultIndex].GetComponent<Animator>();

            // A new override controller wraps the Animator's current controller and takes its
            // place, so the swap affects only this Animator and leaves the base controller asset
            // unchanged.
            var animatorOverrideController = new AnimatorOverrideController();
            animatorOverrideController.runtimeAnimatorController = animator.runtimeAnimatorController;
            animator.runtimeAnimatorController = animatorOverrideController;
            // The indexer replaces the base clip with this name. The list entry must exist at
            // AnimationClips[resultIndex][clipIndex], or the list access throws.
            animatorOverrideController[DEFAULT_ANIMATION_CLIP_NAMES[resultIndex]] = AnimationClips[resultIndex][clipIndex];
            // Activation comes last, so the display's Animator starts with the override already in
            // place.
            goResults[resultIndex].gameObject.SetActive(true);
        }
    }
}
