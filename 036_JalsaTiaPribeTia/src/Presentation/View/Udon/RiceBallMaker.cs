/*
 * Spawns rice-ball side-menu buttons and shows a guide icon over one of them. Once the timer first
 * starts, OnStart begins a five-second interval. On each tick where the cooking count is below its
 * maximum and the game is not paused, it runs CreateRiceBall. That coroutine claims a free slot
 * from posList, instantiates the prefab there and hands the new item begin and end drag callbacks.
 * Slot claims and the cooking count live in the presenter. The drag callbacks share isDrag and
 * guideObject with the guide stream, which GuideCheck filters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UnityEngine.UI;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using static JalsaTia.PribeTia.Domain.UseCase.SideMenuUseCase;
using JalsaTia.PribeTia.Application.Enumerate;
using static JalsaTia.PribeTia.Domain.UseCase.GuideUseCase;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    /// <summary>
    /// サイドメニューおにぎり作製
    /// </summary>
    public class RiceBallMaker : UIBehaviour, IView
    {
        // サイドメニューボタンのプレハブ
        [SerializeField]
        GameObject sideMenuObject;
        // 案内プレハブ
        [SerializeField]
        GameObject guidePrefab;
        // 案内オブジェクト
        GameObject guideObject;
        // ドラッグ中フラグ
        bool isDrag;
        // サウンド再生
        AudioSource audioSource;

        /// <summary>
        /// 生成位置情報
        /// </summary>
        public struct PosSet
        {
            /// <summary>
            /// Anchored position of the spawned button inside this maker's RectTransform.
            /// </summary>
            public Vector2 Pos;
            /// <summary>
            /// Offset given to the button's BoxCollider2D in this slot: slots at x -45 shift it by
            /// -20, and slots at x 55 shift it by +15.
            /// </summary>
            public Vector2 BoxOffset;

            public PosSet(Vector2 _pos, Vector2 _offset)
            {
                Pos = _pos;
                BoxOffset = _offset;
            }
        }
        // 生成位置一覧
        readonly List<PosSet> posList = new List<PosSet>
        {
            new PosSet(new Vector2(-45f, 100f), new Vector2(-20f, 0f)),
            new PosSet(new Vector2(55f, 45f), new Vector2(15f, 0f)),
            new PosSet(new Vector2(-45f, -25f), new Vector2(-20f, 0f)),
            new PosSet(new Vector2(55f, -80f), new Vector2(15f, 0f))
        };
        // 案内アイコンパターンリスト
        readonly Dictionary<Application.Enumerate.SideMenu, Vector2> dicGuidePattern = new Dictionary<Application.Enumerate.SideMenu, Vector2>
        {
            { Application.Enumerate.SideMenu.RiceBall, new Vector2(0f, 425f) }
        };
        // 案内アイコン位置調整値
        readonly Vector2 ADJUST_GUIDE_POS = new Vector2(25f, -100f);
        // 生成感覚時間
        const float MAKE_SPAN = 5f;
        // サイドメニューボタンのプレハブ
        GameObject SideMenuObject => sideMenuObject;
        // 案内プレハブ
        GameObject GuidePrefab => guidePrefab;


        protected override void Start()
        {
            base.Start();
            // Cached once and played by CreateRiceBall for every spawned button, so an AudioSource
            // is expected on this object.
            audioSource = GetComponent<AudioSource>();
            // タイマーの開始を観測する
            this.GetPresenter<ITimerPresenter>()
                .GetTimerStartedAsObservable()
               .Take(1)
               .Subscribe(_ =>
               {
                   // Because of Take(1), the spawning and guide subscriptions are set up only on
                   // the first timer start, even if the timer reports starting again.
                   OnStart();
               })
               .AddTo(gameObject);
        }

        private void OnStart()
        {
            var menu = Application.Enumerate.SideMenu.RiceBall;
            // サイドメニュー生成
            Observable.Interval(System.TimeSpan.FromSeconds(MAKE_SPAN))
                .Where(_ =>
                {
                    // 生成可能か
                    return IsCheckMaking(menu);
                })
                .Subscribe(_ =>
            {
                // Each interval tick that passes IsCheckMaking starts its own coroutine, so at
                // most one button is begun per five seconds.
                StartCoroutine(CreateRiceBall(menu));
            })
            .AddTo(this);

            // サイドメニュー案内
            // 案内機能起動時
            this.GetPresenter().OnGuideRiceBallAsObservable()
                .Where(x => x.IsGuide && GuideCheck())
                .Subscribe(x =>
                {
                    // Reached only when a guide is requested, no item is being dragged and no
                    // guide is already shown.
                    GuideStart(x.SideMenu);
                })
                .AddTo(this);
        }
        /// <summary>
        /// サイドメニュー生成可能か
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        private bool IsCheckMaking(Application.Enumerate.SideMenu menu)
        {
            // 調理可能数
            var make = this.GetPresenter().GetCookingTableCount(menu);
            // 調理可能最大数
            var maxMake = this.GetPresenter().GetMaxCookingTableCount(menu);
            // For example, with a maximum of 2 and a count of 2, ticks are skipped until a
            // finished drag lowers the count. Pausing the game also suppresses spawning.
            return (make < maxMake)
            && !this.GetPresenter().IsGamePause;
        }
        /// <summary>
        /// サイドメニュー生成
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        private System.Collections.IEnumerator CreateRiceBall(Application.Enumerate.SideMenu menu)
        {
            var time = 0f;
            var index = -1;
            // Tries one random slot per frame until an unclaimed one is found and registered with
            // the presenter, or until about one second of frame time has accumulated.
            while (time < 1)
            {
                time += Time.deltaTime;
                // リストをランダム選択
                index = Random.Range(0, posList.Count);
                if (!this.GetPresenter().CheckRiceBallPosIndex(index))
                {
                    // 選択位置を設定
                    this.GetPresenter().AddRiceBallPosIndex(index, menu);
                    // Breaking before the yield means a free slot found on the first try is
                    // claimed in the same frame.
                    break;
                }
                yield return null;
            }
            // ボタンを生成
            var go = Instantiate(sideMenuObject, transform);
            // 一番後ろに表示
            go.transform.SetSiblingIndex(0);
            // The slot index picked above sets both the button position and its collider offset.
            go.GetComponent<RectTransform>().anchoredPosition = posList[index].Pos;
            go.GetComponent<BoxCollider2D>().offset = posList[index].BoxOffset;

            // Invoked by the SideMenu item when its drag begins. It removes the guide so it does
            // not stay pointing at an item in hand.
            var begin = new System.Action(() =>
            {
                isDrag = true;
                GuideStop(); // 案内を停止させる
            });
            // Invoked when the drag ends. isDrag is cleared before the guide is requested again,
            // so a later request can pass GuideCheck.
            var end = new System.Action(() =>
            {
                isDrag = false;
                this.GetPresenter().RePushGuideRiceBall();
            });

            // データ設定
            go.GetComponent<SideMenu>().OnStart(index, begin, end);

            // Play restarts the clip even if it is still sounding from an earlier spawn. The
            // cooking count raised next is lowered again when the item's drag ends.
            audioSource.Play();
            // カウント加算
            this.GetPresenter().AddCookingTableCount(menu);
            // 案内再実行
            this.GetPresenter().RePushGuideRiceBall();
        }
        /// <summary>
        /// 案内開始可能状態か?
        /// </summary>
        /// <returns></returns>
        private bool GuideCheck()
        {
            // Allows at most one guide at a time, and none while an item is being dragged.
            return !isDrag && guideObject == null;
        }
        /// <summary>
        /// 案内開始
        /// </summary>
        /// <param name="sideMenu"></param>
        private void GuideStart(Application.Enumerate.SideMenu sideMenu)
        {
            // A negative index means no rice ball is placed for this menu, so no guide is made.
            // Otherwise the icon goes at the slot position plus ADJUST_GUIDE_POS; for example,
            // slot 0 gives (-45,100)+(25,-100) = (-20,0).
            var index = this.GetPresenter().GetRiceBallPosIndex(sideMenu);
            // サイドメニューメニュー未生成 or パターン未定義
            if (index < 0 || !dicGuidePattern.ContainsKey(sideMenu)) return;
            // 案内生成
            guideObject = Instantiate(GuidePrefab, transform);
            // 案内起動
            guideObject.GetComponent<Guide>().OnStart(
                posList[index].Pos + ADJUST_GUIDE_POS,
                dicGuidePattern[sideMenu]
            );
        }
        /// <summary>
        /// 案内停止
        /// </summary>
        private void GuideStop()
        {
            if (guideObject != null)
            {
                Destroy(guideObject);
                // Clearing the reference matters because GuideCheck treats a non-null guideObject
                // as a guide already showing.
                guideObject = null;
            }
        }
    }
}
