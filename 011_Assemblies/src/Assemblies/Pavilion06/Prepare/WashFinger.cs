/*
 * Finger guide sprite that runs one of three hint motions, picked by the public type field, once
 * it is performed. Callers create it with Instantiate and then set type. The wash hands choose
 * MoveLeft or MoveRight, and the soap leaves type unassigned. Blink fades the sprite in and out,
 * and the two move variants swing it diagonally with ping-pong tweens.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Tweens;
using System.Collections;

namespace Assemblies.Pavilion06.Prepare {
    public class WashFinger : Image, IAssemblySprite {
        //===============================================
        // Enum
        //===============================================
        public enum Type {
            Blink,
            MoveLeft,
            MoveRight,
        }

        //===============================================
        // Field
        //===============================================
        public Type type;

        //===============================================
        // Method
        //===============================================
        public override void Prepare() {
            base.Prepare();
            onPrepareDelegateList.Add(delegate () {
                return true;
            });
        }

        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());

            // type is read once, when Perform runs, so changing it later does not change the
            // running motion.
            switch (type) {
                case Type.Blink:
                    // One Blink pass takes 2 seconds: a 0.5 s fade in, a 0.5 s hold, a 0.5 s fade
                    // out and a 0.5 s hold.
                    sequence
                        .InitOrLoad("Blink", true, -1)
                        .FadeInWithWait(this, 0.5f, EaseType.linear, LoopType.none)
                        .Wait(0.5f)
                        .FadeOutWithWait(this, 0.5f, EaseType.linear, LoopType.none)
                        .Wait(0.5f)
                        .Run()
                    ;
                    break;
                case Type.MoveLeft:
                    // The sprite is first raised by 200 so that the 400-unit downward swing is
                    // centred on its placed spot. From (x, y+200) it ping-pongs to (x-200, y-200),
                    // each leg taking 1 s.
                    position += new UnityEngine.Vector2(0f, 200f);
                    MoveByX(-200f, 1f, EaseType.linear, LoopType.pingPong);
                    MoveByY(-400f, 1f, EaseType.linear, LoopType.pingPong);
                    break;
                case Type.MoveRight:
                    // Mirror of MoveLeft: the swing runs between (x, y+200) and (x+200, y-200).
                    position += new UnityEngine.Vector2(0f, 200f);
                    MoveByX(200f, 1f, EaseType.linear, LoopType.pingPong);
                    MoveByY(-400f, 1f, EaseType.linear, LoopType.pingPong);
                    break;
            }
        }
    }
}
