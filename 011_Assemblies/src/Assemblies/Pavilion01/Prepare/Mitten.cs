/*
 * Shows one mitten arm, left or right, that rises into view: it starts 1000 units below its target
 * with a side-specific rotation. After half a second, Perform moves it up over half a second. All
 * three maps are keyed by armType, so the field must be set before the prepare step uses it.
 */
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Models.Pavilion01;
using UnityEngine;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion01.Prepare
{
    public class Mitten : Image, IAssemblySprite
    {
        /// <summary>
        /// Left starts at 1, so the default 0 means no arm has been chosen.
        /// </summary>
        public enum ArmType
        {
            Left = 1,
            Right,
        }

        public ArmType armType;

        /// <summary>
        /// Starting points sit at y -1500, 1000 below the targets at -500. The two sides mirror
        /// each other in x.
        /// </summary>
        private Dictionary<ArmType, Vector3> positionMapFrom = new Dictionary<ArmType, Vector3>()
        {
            { ArmType.Left, new Vector3(-850, -1500f, 0f) },
            { ArmType.Right, new Vector3(850, -1500f, 0f) },
        };

        private Dictionary<ArmType, Vector3> positionMapTo = new Dictionary<ArmType, Vector3>()
        {
            { ArmType.Left, new Vector3(-850, -500, 0f) },
            { ArmType.Right, new Vector3(850, -500, 0f) },
        };

        /// <summary>
        /// Turning 180 degrees about both X and Z equals a half turn about Y, which shows the left
        /// sprite flipped left to right compared with the right one.
        /// </summary>
        private Dictionary<ArmType, Vector3> rotationMap = new Dictionary<ArmType, Vector3>()
        {
            { ArmType.Left, new Vector3(180f, 0f, 180f) },
            { ArmType.Right, new Vector3(0f, 0f, 0f) },
        };

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                // An unset arm returns false here, before the dictionary lookups, which would
                // throw KeyNotFoundException for a key not in the maps.
                if ((int)armType == 0) return false;

                position = positionMapFrom[armType];
                rotation = rotationMap[armType];

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            sequence
                .Init("Perform", false)
                .Wait(0.5f)
                .Add(() =>
                {
                    // The target is looked up when the step runs, after the half-second wait.
                    MoveTo(positionMapTo[armType], 0.5f, EaseType.easeOutSine);
                })
                .Run();
        }
    }
}
