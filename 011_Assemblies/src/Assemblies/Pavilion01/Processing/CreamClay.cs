using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Behaviours;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion01.Processing
{
    /// <summary>
    /// Sprite for the cream clay piece; it adds nothing to the base lifecycle and is set up only
    /// through Setup and LoadImage.
    /// </summary>
    public class CreamClay : Image, IAssemblySprite
    {
        public CreamClay()
        {

        }

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }

        /// <summary>
        /// The same value z goes into both depth and sortingOrder so draw order and depth always
        /// agree; alpha is forced to 1 so a sprite hidden earlier shows again.
        /// </summary>
        public void Setup(string spriteName, string spriteSheetName, float x, float y, int z)
        {
            this.name = spriteName;
            depth = z;
            sortingOrder = z;
            SetPos(x, y);
            this.spriteSheetName = spriteSheetName;
            imageName = spriteName;
            alpha = 1;
        }

        public void SetPos(float x, float y)
        {
            position = new Vector2(x, y);
        }

        /// <summary>
        /// Swaps the image in place and leaves position, depth and alpha as they are.
        /// </summary>
        public void LoadImage(string spriteName, string spriteSheetName)
        {
            this.spriteSheetName = spriteSheetName;
            imageName = spriteName;
        }
    }
}
