/*
 * Horizontal scroll view for the package carousel that snaps to whole packages and scales the
 * centred one up. Its activate flag follows the shared EventActivator, and Update and the drag
 * handlers do nothing while it is off. Update does one of two things. It either scrolls to the
 * right end for new arrivals and plays the last package's new animation there, or it eases toward
 * targetNomalizedPosition while growing the target package. A short drag counts as a click on the
 * current PackageSet, and a longer one snaps to the nearest package.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using JalsaTia.Gummi.Model;
using JalsaTia.Gummi.Manager;
using EventActivatorHandler = UnityModule.Singleton<UnityModule.EventActivator>;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class PackageScrollRect : ScrollRect
    {
        /// <summary>
        /// Width of one package in content units. For an offset of -1000, 1000 / 630 = 1.59, which
        /// rounds to index 2.
        /// </summary>
        const float PACKAGE_WIDTH = 630.0f;
        /// <summary>
        /// Multiplied by Time.deltaTime to give the Lerp factor. At 60 fps that is 5 × 0.0167 ≈
        /// 0.083, about 8% of the remaining gap per frame.
        /// </summary>
        const float SMOOTH_TIME = 5.0f;
        const float TARGET_NOMALIZED_POSITION_NEW_ARRIVALS = 1.0f;
        /// <summary>
        /// Normalized gap below which the new-arrivals scroll counts as having arrived.
        /// </summary>
        const float THRESHOLD_POSITION_NEW_ARRIVALS = 0.01f;
        /// <summary>
        /// Pointer movement under 20 horizontally and under 50 vertically, between drag start and
        /// end, counts as a tap.
        /// </summary>
        const float THRESHOLD_DISTANCE_X = 20.0f;
        const float THRESHOLD_DISTANCE_Y = 50.0f;

        System.Collections.Generic.List<GameObject> packages = null;
        int targetPackageIndex = 0;
        float targetNomalizedPosition = 0.0f;
        float targetScale = 0.0f;
        bool isDragging = false;
        bool isShowingNewArrivals = false;
        Vector2 beginPosition;
        /// <summary>
        /// Mirrors the EventActivator's state and starts true, so input works before any
        /// notification arrives.
        /// </summary>
        bool activate = true;

        public System.Collections.Generic.List<GameObject> Packages
        {
            get
            {
                if (packages == null)
                {
                    // While Content has not built its list this stays null, so later reads try
                    // again. Once a list is read it is kept.
                    packages = content.GetComponent<Content>().PackageSets;
                }
                return packages;
            }
        }

        protected override void Start()
        {
            base.Start();

            // AddTo(this) disposes both subscriptions when this component is destroyed.
            EventActivatorHandler.Instance.OnActivateAsObservable()
                .Subscribe(_ =>
                {
                    activate = true;
                })
                .AddTo(this);

            EventActivatorHandler.Instance.OnDeactivateAsObservable()
                .Subscribe(_ =>
                {
                    activate = false;
                })
                .AddTo(this);

            // パッケージ選択画面から開いた場合は指定パッケージが中央に表示されるようにスクロールさせる
            if (Model.Manager.Instance.SelectedPackage != null)
            {
                for (int i = 0; i < Model.Manager.Instance.Game.PackList.Count; i++)
                {
                    // Packs are matched by Id to find the selected pack's position in PackList.
                    if (Model.Manager.Instance.Game.PackList[i].Id == Model.Manager.Instance.SelectedPackage.Id)
                    {
                        targetPackageIndex = i;
                        // Spreads packs evenly over 0 to 1: with 5 packs, index 2 gives 0.5. One
                        // pack gives 0. This uses PackList indexes, which can differ from
                        // Packages if version filtering skipped any packs.
                        targetNomalizedPosition = Model.Manager.Instance.Game.PackList.Count > 1 ? 1.0f / (Model.Manager.Instance.Game.PackList.Count - 1) * i : 0.0f;
                        break;
                    }
                }
            }
        }

        void Update()
        {
            if (!Application.isPlaying)
            {
                return;
            }

            // Easing pauses during a drag so it does not fight ScrollRect's own drag movement.
            // While deactivated, both easing and the new-arrivals scroll are held.
            if (isDragging || !activate)
            {
                return;
            }

            if (isShowingNewArrivals)
            {
                // パッケージがデルタ値以上右端に来るまでスクロールさせる
                if (THRESHOLD_POSITION_NEW_ARRIVALS < targetNomalizedPosition - horizontalNormalizedPosition)
                {
                    // スクロールしつつ表示サイズ調整
                    horizontalNormalizedPosition =
                        Mathf.Lerp(horizontalNormalizedPosition, targetNomalizedPosition, 2.5f * Time.deltaTime);

                    // Every package except the last is held at 0.7 during the scroll. The last
                    // package's scale is left to its new animation.
                    for (int i = 0; i < Packages.Count - 1; i++)
                    {
                        Packages[i].transform.localScale = Vector3.one * 0.7f;
                    }
                }
                else
                {
                    // 表示演出
                    Packages[Packages.Count - 1].GetComponentInChildren<Package>().SaveShown();
                    // SaveShown has just saved Pack.Shown, so from now on this pack takes the Show
                    // path in Package.Start.
                    Packages[Packages.Count - 1].GetComponentInChildren<Package>().ShowWithNewAnimation();
                    Packages[Packages.Count - 1].GetComponentInChildren<SkeltonPlate>().ShowWithNewAnimation();
                    // タッピングアニメーション開始
                    StartPlayableAnimation();

                    // Normal easing resumes on the next frame, with targetPackageIndex still
                    // pointing at the last package.
                    isShowingNewArrivals = false;
                }
                return;
            }

            // 左右移動制御
            if (horizontalNormalizedPosition != targetNomalizedPosition)
            {
                // Lerp closes only part of the gap, so this branch runs on many frames. If
                // SMOOTH_TIME × deltaTime reaches 1, which happens at deltaTime ≥ 0.2 s, Lerp
                // clamps and lands exactly on the target.
                horizontalNormalizedPosition =
                    Mathf.Lerp(horizontalNormalizedPosition, targetNomalizedPosition, SMOOTH_TIME * Time.deltaTime);

                // The target's scale is read before the loop resets every package to 0.7 and is
                // reapplied afterwards. This way it grows from its current size toward 1 instead
                // of restarting at 0.7.
                float scale = Mathf.Lerp(Packages[targetPackageIndex].transform.localScale.x, 1.0f, SMOOTH_TIME * Time.deltaTime);
                foreach (GameObject package in Packages)
                {
                    package.transform.localScale = Vector3.one * 0.7f;
                }
                Packages[targetPackageIndex].transform.localScale = Vector3.one * scale;
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (!activate)
            {
                return;
            }

            base.OnBeginDrag(eventData);
            isDragging = true;
            beginPosition = eventData.position;

            // Dragging stops the current package's tap animation and plays the scroll sound.
            StopPlayableAnimation();

            GetComponent<AudioSource>().Play();
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!activate)
            {
                return;
            }

            base.OnDrag(eventData);
            int packageIndex = CurrentPackageIndex();

            for (int i = 0; i < Model.Manager.Instance.Game.PackList.Count; i++)
            {
                if (i == packageIndex)
                {
                    // Scale drops linearly from 1 at the package's centre to the 0.7 floor at 315
                    // units away, half of PACKAGE_WIDTH. At 157.5 units off centre, 1 − 0.3 ×
                    // 157.5 / 315 = 0.85.
                    var scale = Mathf.Max(1.0f - Mathf.Abs((0.3f * (Mathf.Abs(content.anchoredPosition.x) - (packageIndex * PACKAGE_WIDTH))) / 315.0f), 0.7f);
                    Packages[packageIndex].transform.localScale = Vector3.one * scale;
                }
                else
                {
                    Packages[i].transform.localScale = Vector3.one * 0.7f;
                }
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (!activate)
            {
                return;
            }

            // A tap-sized movement is forwarded as a click to the PackageSet of the package under
            // the centre. The method then returns before base.OnEndDrag.
            if (System.Math.Abs(beginPosition.x - eventData.position.x) < THRESHOLD_DISTANCE_X
                && System.Math.Abs(beginPosition.y - eventData.position.y) < THRESHOLD_DISTANCE_Y)
            {
                Packages[CurrentPackageIndex()].GetComponentInChildren<PackageSet>().OnPointerClick(eventData);

                return;
            }

            base.OnEndDrag(eventData);

            isDragging = false;

            StartPlayableAnimation();

            int packageIndex = CurrentPackageIndex();
            // Snaps to the package nearest the current content offset.
            targetPackageIndex = packageIndex;
            // Snaps to the nearest pack; with one pack the target is 0.
            targetNomalizedPosition = Packages.Count > 1 ? 1.0f / (Packages.Count - 1) * packageIndex : 0.0f;
        }

        private int CurrentPackageIndex()
        {
            // Uses the absolute offset, so index = round(|x| / 630). The result is not limited to
            // the number of packages.
            return Mathf.RoundToInt(Mathf.Abs(content.anchoredPosition.x) / PACKAGE_WIDTH);
        }

        public void StartPlayableAnimation()
        {
            // Returns early while Content has not built its list yet, for example when
            // CanvasManager.Show runs before Content finishes loading.
            if(Packages == null)
            {
                return;
            }

            // The tap animation starts on package 0, or on any package once the game manager
            // reports that all packages are playable, which ButtonDebug can set.
            int packageIndex = CurrentPackageIndex();

            //選択されたパッケージが最初のパッケージまたは演出が必要な方の場合はタップ演出を開始する
            if (packageIndex == 0 || Singleton<Manager.Game>.Instance.CanPlayAllPackages())
            {
                Packages[packageIndex].GetComponentInChildren<PackageSet>().Wait();
            }
        }

        private void StopPlayableAnimation()
        {
            int packageIndex = CurrentPackageIndex();
            // Idle takes the current package's set out of its tap animation. It is used when a
            // drag starts and before new arrivals.
            Packages[packageIndex].GetComponentInChildren<PackageSet>().Idle();
        }

        public void ShowNewArrivals()
        {
            StopPlayableAnimation();
            // Targets the last package and the right end, position 1.0. Update then scrolls there
            // and plays that package's new animation.
            targetPackageIndex = Packages.Count - 1;
            targetNomalizedPosition = TARGET_NOMALIZED_POSITION_NEW_ARRIVALS;
            isShowingNewArrivals = true;
        }
    }
}
