/*
 * Animated car for the mission-clear screen, created by MissionClearPanel.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;

namespace Assemblies.Pavilion05.Map
{
    public class MissionClearCar : Image, IAssemblySprite
    {

        public MissionClearCar()
        {
           
        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                return true;
            });
        }

        public override System.Collections.IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            SpriteAnimation.AddComponentTo(this, "pelveza_car_left", 2);

            // The car slides to x = 0 over 2 s, holds for 5 s, then leaves to x = -1500 over 1 s,
            // about 8 s in all. The pelveza_car_left animation is attached first.
            sequence.InitOrLoad("Init").MoveToXWithWait(this, 0.0f, 2.0f, ZennoVik.Tweens.EaseType.easeOutSine, ZennoVik.Tweens.LoopType.none).Wait(5.0f).MoveToXWithWait(this, -1500.0f, 1.0f, ZennoVik.Tweens.EaseType.easeInSine, ZennoVik.Tweens.LoopType.none).Run();
        }
    }
}
