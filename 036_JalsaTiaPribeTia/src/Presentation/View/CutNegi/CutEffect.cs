/*
 * Spawns short-lived cut effects inside this object from two presenter streams. Each cut trigger
 * has roughly a 45% chance to place a random effect at one of six edge or corner points of this
 * rect, which is removed after 0.15 seconds. Each cut down always places the fixed effect, which
 * is removed about two frames later.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using System;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class CutEffect : MonoBehaviour, IView
    {
        [SerializeField] GameObject randomCutEffectPrefab;
        [SerializeField] GameObject fixedCutEffectPrefab;

        GameObject RandomCutEffectPrefab { get => randomCutEffectPrefab; }
        GameObject FixedCutEffectPrefab { get => fixedCutEffectPrefab; }

        const float RANDOM_CREATE_RATE = 0.45f;
        const float SHOW_TIME = 0.15f;

        void Start()
        {
            this.GetPresenter().OnCutTriggerAsObservable()
                .Subscribe(_ => RandomCutEffect())
                .AddTo(this);

            this.GetPresenter().OnCutDownAsObservable()
                .Subscribe(_ => FixedCutEffect())
                .AddTo(this);
        }

        void RandomCutEffect()
        {
            // Random.value lies in [0, 1], so the test passes for values of 0.55 and up, about a
            // 45% chance per cut trigger.
            if (UnityEngine.Random.value >= 1f - RANDOM_CREATE_RATE)
            {
                GameObject effect = GameObject.Instantiate(RandomCutEffectPrefab, transform);
                RectTransform rect = effect.GetComponent<RectTransform>();

                // The int overload excludes 7, giving 0 to 6. Value 6 falls to default, which
                // repeats case 2, so the bottom-left corner comes up 2 times in 7.
                switch (UnityEngine.Random.Range(0, 7))
                {
                    case 0:
                        rect.anchorMin = Vector2.up;
                        rect.anchorMax = Vector2.up;
                        break;
                    case 1:
                        rect.anchorMin = Vector2.right + Vector2.up / 2;
                        rect.anchorMax = Vector2.right + Vector2.up / 2;
                        break;
                    case 2:
                        rect.anchorMin = Vector2.zero;
                        rect.anchorMax = Vector2.zero;
                        break;
                    case 3:
                        rect.anchorMin = Vector2.one;
                        rect.anchorMax = Vector2.one;
                        break;
                    case 4:
                        rect.anchorMin = Vector2.up / 2;
                        rect.anchorMax = Vector2.up / 2;
                        break;
                    case 5:
                        rect.anchorMin = Vector2.right;
                        rect.anchorMax = Vector2.right;
                        break;
                    default:
                        rect.anchorMin = Vector2.zero;
                        rect.anchorMax = Vector2.zero;
                        break;
                };

                // With both anchors on one point, a zero anchored position puts the effect's pivot
                // exactly on that point of the parent.
                rect.anchoredPosition = Vector2.zero;
                GameObject.Destroy(effect, SHOW_TIME);
            }
        }

        void FixedCutEffect()
        {
            GameObject effect = GameObject.Instantiate(FixedCutEffectPrefab, transform);
            // The lifetime is twice the last frame's duration, for example 2 × 0.016 s ≈ 0.033 s
            // at 60 fps.
            GameObject.Destroy(effect, Time.deltaTime * 2);
        }
    }
}
