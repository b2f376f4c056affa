/*
 * Spawns three kinds of tempura side-menu buttons into ten shared slots and shows a guide icon
 * over a chosen one. After the first timer start, OnStart sets up one interval per kind, at 4.8, 5
 * and 5.2 seconds. Each interval checks that kind's cooking count and the pause state, then runs
 * CreateTempura to claim a free slot, instantiate that kind's prefab and wire its drag callbacks.
 * All three kinds share the slot claims held in the presenter. GuideCheck reads the isDrag flag
 * and guideObject, which the drag callbacks set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using CAFU.Timer.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using static JalsaTia.PribeTia.Domain.UseCase.SideMenuUseCase;
using JalsaTia.PribeTia.Application.Enumerate;
using static JalsaTia.PribeTia.Domain.UseCase.GuideUseCase;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    /// <summary>
    /// サイドメニュー天ぷら作製
    /// </summary>
    public class TempuraMaker : UIBehaviour, IView
    {
        // 天かすボタンのプレハブ
        [SerializeField]
        GameObject kakiageObject;
        // カシワ天つまようじつきボタンのプレハブ
        [SerializeField]
        GameObject kashiwatenObject;
        // 海老天つまようじつきボタンのプレハブ
        [SerializeField]
        GameObject shrimpObject;
        // 案内プレハブ
        [SerializeField]
        GameObject guidePrefab;
        // 案内オブジェクト
        GameObject guideObject;
        // ドラッグ中フラグ
        bool isDrag;
        // サウンド再生
        AudioSource audioSource;

        // 案内アイコン値一覧
        readonly Dictionary<Application.Enumerate.SideMenu, Vector2> dicGuidePattern = new Dictionary<Application.Enumerate.SideMenu, Vector2>
        {
            { Application.Enumerate.SideMenu.Kakiage, new Vector2(275f, 425f) },
            { Application.Enumerate.SideMenu.KashiwaTen, new Vector2(0f, 425f) },
            { Application.Enumerate.SideMenu.Shrimp, new Vector2(-300f, 425f) }
        };
        // 生成位置一覧
        readonly List<Vector2> posList = new List<Vector2>
        {
            new Vector2(-290f, 80f),
            new Vector2(-145f, 80f),
            new Vector2(0f, 80f),
            new Vector2(145f, 80f),
            new Vector2(290f, 80f),
            new Vector2(-290f, -60f),
            new Vector2(-145f, -60f),
            new Vector2(0f, -60f),
            new Vector2(145f, -60f),
            new Vector2(290f, -60f)
        };
        // 案内アイコン位置調整値
        readonly Vector2 ADJUST_GUIDE_POS = new Vector2(25f, -100f);
        // 生成感覚時間
        const float MAKE_SPAN = 5f;
        // サイドメニューボタンのプレハブ(天かす)
        GameObject KakiageObjcet => kakiageObject;
        // サイドメニューボタンのプレハブ(カシワ天)
        GameObject KashiwatenObject => kashiwatenObject;
        // サイドメニューボタンのプレハブ(海老天)
        GameObject ShrimpObject => shrimpObject;
        // 案内プレハブ
        GameObject GuidePrefab => guidePrefab;

        protected override void Start()
        {
            base.Start();
            // Cached once for the spawn sound in CreateTempura, so an AudioSource is expected on
            // this object.
            audioSource = GetComponent<AudioSource>();
            // タイマーの開始を観測する
            this.GetPresenter<ITimerPresenter>()
                .GetTimerStartedAsObservable()
               .Take(1)
               .Subscribe(_ =>
               {
                   // Take(1) means the three spawners and the guide subscription are created only
                   // once.
                   OnStart();
               })
               .AddTo(gameObject);
        }

        private void OnStart()
        {
            // Each kind gets its own period and its own cooking count. The slightly different
            // periods make the three kinds' ticks drift apart over time.
            SetupTempura(Application.Enumerate.SideMenu.Kakiage, KakiageObjcet, 4.8f);
            SetupTempura(Application.Enumerate.SideMenu.KashiwaTen, KashiwatenObject, 5f);
            SetupTempura(Application.Enumerate.SideMenu.Shrimp, ShrimpObject, 5.2f);

            // サイドメニュー案内
            // 案内機能起動時
            this.GetPresenter().OnGuideTempuraAsObservable()
                .Where(x => x.IsGuide && GuideCheck())
                .Subscribe(x =>
                {
                    GuideStart(x.SideMenu);
                })
                .AddTo(this);
        }
        /// <summary>
        /// サイドメニュー生成セットアップ
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="tempura"></param>
        /// <param name="time"></param>
        private void SetupTempura(Application.Enumerate.SideMenu menu, GameObject tempura, float time)
        {
            // サイドメニュー生成
            Observable.Interval(System.TimeSpan.FromSeconds(time))
                .Where(_ =>
                {
                    // 調理可能数
                    return IsCheckMaking(menu);
                })
               .Subscribe(_ =>
               {
                   // Every passing tick starts a separate coroutine for this kind with this kind's
                   // prefab.
                   StartCoroutine(CreateTempura(menu, tempura));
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
            // For example, if Shrimp is at its maximum of 2, only Shrimp ticks are skipped and the
            // other kinds keep spawning. Pausing suppresses all three.
            return (make < maxMake)
            && !this.GetPresenter().IsGamePause;
        }
        /// <summary>
        /// サイドメニュー生成実行
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="tempura"></param>
        /// <returns></returns>
        private System.Collections.IEnumerator CreateTempura(Application.Enumerate.SideMenu menu, GameObject tempura)
        {
            var time = 0f;
            var index = -1;
            // Tries one random slot per frame among the ten shared by all kinds, for up to about
            // three seconds of frame time, stopping once the presenter accepts an unclaimed slot.
            while (time < 3)
            {
                time += Time.deltaTime;
                // リストをランダム選択
                index = UnityEngine.Random.Range(0, posList.Count);
                if (!this.GetPresenter().CheckTempuraPosIndex(index))
                {
                    // 選択位置を設定
                    this.GetPresenter().AddTempuraPosIndex(index, menu);
                    break;
                }
                yield return null;
            }
            // ボタンを生成
            var go = Instantiate(tempura, transform);
            // 一番後ろに表示
            go.transform.SetSiblingIndex(0);
            // Only the position is set per slot here. The collider offset stays as in the prefab.
            go.GetComponent<RectTransform>().anchoredPosition = posList[index];
            // ドラッグ開始アクション
            var begin = new System.Action(() =>
            {
                // Removes any guide before marking the drag, so the item in hand is not pointed
                // at.
                GuideStop(); ;// 案内を停止させる
                isDrag = true;
            });
            // ドラッグ終了アクション
            var end = new System.Action(() =>
            {
                // Clears the flag before re-requesting the tempura guide, so the request can pass
                // GuideCheck.
                isDrag = false;
                this.GetPresenter().RePushGuideTempura();
            });

            // データ設定
            go.GetComponent<SideMenu>().OnStart(index, begin, end);
            // サウンド
            if (!audioSource.isPlaying)
            {
                // The clip is not restarted while it is still playing, so spawns close together
                // from different kinds give a single sound.
                audioSource.Play();
            }

            // カウント加算
            this.GetPresenter().AddCookingTableCount(menu);

            // 案内再実行
            this.GetPresenter().RePushGuideTempura();
        }

        /// <summary>
        /// 案内開始可能状態か?
        /// </summary>
        /// <returns></returns>
        private bool GuideCheck()
        {
            // Allows at most one guide at a time, and none during a drag.
            return !isDrag && guideObject == null;
        }

        /// <summary>
        /// 案内開始
        /// </summary>
        /// <param name="sideMenu"></param>
        private void GuideStart(Application.Enumerate.SideMenu sideMenu)
        {
            // A negative index means no item of this kind is placed, so no guide is made. For
            // example, slot 0 puts the icon at (-290,80)+(25,-100) = (-265,-20), with that kind's
            // vector from dicGuidePattern as the second argument.
            var index = this.GetPresenter().GetTempuraPosIndex(sideMenu);
            // サイドメニューメニュー未生成 or パターン未定義
            if (index < 0 || !dicGuidePattern.ContainsKey(sideMenu)) return;
            // 案内生成
            guideObject = Instantiate(GuidePrefab, transform);
            // 案内起動
            guideObject.GetComponent<Guide>().OnStart(
                posList[index] + ADJUST_GUIDE_POS,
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
                // Nulling the field lets GuideCheck allow the next guide straight away.
                guideObject = null;
            }
        }
    }
}
