/*
 * Fills the screen with a background and four stacked colour overlays, then cross-fades from one
 * overlay to the next on a fixed timetable once the game starts. Perform creates the overlays with
 * only the first one visible. GameStart must run after Perform, because its sequence reads the
 * overlay fields that Perform assigns.
 */
using System.Collections;

using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion06.SellOrder {
    /*
     * 背景
	 */
    public class BackgroundPanel : Rect {
        private BackgroundWindowColor morning;
        private BackgroundWindowColor afternoon;
        private BackgroundWindowColor evening;
        private BackgroundWindowColor night;

        public BackgroundPanel() : base() {
        }

        public override void Prepare () {
            base.Prepare ();
            onPrepareDelegateList.Add(() => {
                // The size is copied from the running container at prepare time, so
                // Container.instance must already have been set by the container's Awake.
                size = Container.instance.size;

                return true;
            });
        }

        public override IEnumerator Perform () {
            yield return StartCoroutine(base.Perform());

            Instantiate<Background>();

            // Only this overlay starts opaque; the other three start at alpha 0 and GameStart
            // reveals them one at a time.
            morning = Instantiate<BackgroundWindowColor>();
            morning.color = new UnityEngine.Color (0f, 1f, 188f / 255f);
            morning.alpha = 1f;

            afternoon = Instantiate<BackgroundWindowColor>();
            afternoon.color = new UnityEngine.Color (0f, 231f / 255f, 1f);
            afternoon.alpha = 0f;

            evening = Instantiate<BackgroundWindowColor>();
            evening.color = new UnityEngine.Color (1f, 212f / 255f, 0f);
            evening.alpha = 0f;

            night = Instantiate<BackgroundWindowColor>();
            night.color = new UnityEngine.Color (113f / 255f, 47f / 255f, 242f / 255f);
            night.alpha = 0f;
        }

        public void GameStart() {
            // Timeline from the call: the first hand-off comes at 15 s, the second at 40 s (15 +
            // 25) and the third at 55 s (40 + 15). At each hand-off the outgoing layer fades out
            // over 0.5 s while the incoming one fades in over 1 s.
            sequence.InitOrLoad("GameStart").Wait(15f).Add(() => {
                morning.FadeOut(0.5f);
                afternoon.FadeIn(1f);
            }).Wait(25f).Add(() => {
                afternoon.FadeOut(0.5f);
                evening.FadeIn(1f);
            }).Wait(15f).Add(() => {
                evening.FadeOut(0.5f);
                night.FadeIn(1f);
            }).Run();
        }
    }
}
