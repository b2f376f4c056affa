/*
 * Carries the avatar prefab and five settable makeup sprites. The constructor sets each sprite to
 * null, so every sprite stays unassigned until a caller fills it in.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class AvatarModel : IAvatarModel
    {
        public AvatarModel(GameObject prefab)
        {
            Prefab = prefab;

            CheeksImage = null;
            EyeblowsImage = null;
            EyesImage = null;
            EyesSubImage = null;
            LipsImage = null;
        }

        public GameObject Prefab { get; set; }

        public Sprite CheeksImage { get; set; }

        public Sprite EyeblowsImage { get; set; }

        public Sprite EyesImage { get; set; }

        public Sprite EyesSubImage { get; set; }

        public Sprite LipsImage { get; set; }
    }
}
