/*
 * Staff figure for the leading scene. Its frames and voice clips are picked by the staff model's
 * index, and its height by the car's lane. Perform attaches a sprite animation, and the Talk
 * methods play the clips that the Container queued in PrepareResources. StopAnimation halts the
 * animation once the car has stopped.
 */
using System.Collections;
using ZennoVik;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using Models.Pavilion03;
using UnityEngine;
using StringExtension=ZennoVik.StringExtension;

namespace Assemblies.Pavilion03.Leading {

  public class Staff : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite {

    private ZennoVik.Behaviours.SpriteAnimation spriteAnimation;

    public override void Prepare() {
      base.Prepare();
      this.onPrepareDelegateList.Add(delegate() {
        this.imageName = StringExtension.Sprintf("staff_{0:D2}_01", Models.Pavilion03.Staff.instance.index);
        // y steps 400 per lane: 350, -50 and -450.
        this.position = new Vector2(this.position.x, 350f - 400f*GameData.instance.carPositionIndex);
        return true;
      });
    }

    public override IEnumerator Perform() {
      yield return this.StartCoroutine(base.Perform());
      // spriteAnimation is only set here, so StopAnimation must not be called before Perform has
      // reached this line.
      this.spriteAnimation = ZennoVik.Behaviours.SpriteAnimation.AddComponentTo(this, StringExtension.Sprintf("staff_{0:D2}_", Models.Pavilion03.Staff.instance.index), 2, true, true);
    }

    public void TalkOverHere() {      
      // The folder string equals Container.RESOURCE_PREFIX, which the Container used when queuing
      // this clip.
      ResourceLoader.instance.PlayVoice("Pavilion03/Leading/" + StringExtension.Sprintf("VO_staff_over_here_{0:D2}", Models.Pavilion03.Staff.instance.index));
    }

    public void TalkAllRight() {
      ResourceLoader.instance.PlayVoice("Pavilion03/Leading/" + StringExtension.Sprintf("VO_staff_all_right_{0:D2}", Models.Pavilion03.Staff.instance.index));
    }

    public void TalkStop() {
      ResourceLoader.instance.PlayVoice("Pavilion03/Leading/" + StringExtension.Sprintf("VO_staff_stop_{0:D2}", Models.Pavilion03.Staff.instance.index));
    }

    public void StopAnimation() {
      this.spriteAnimation.StopAnimation();
      // Restores the first frame, the same image Prepare set, so the figure rests in its start
      // pose; with index 2 that is staff_02_01.
      this.imageName = StringExtension.Sprintf("staff_{0:D2}_01", Models.Pavilion03.Staff.instance.index);
    }

  }

}
