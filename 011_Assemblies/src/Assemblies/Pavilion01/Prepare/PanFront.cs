/*
 * Sprite image for the front of the cake's pan. Its prepare delegate copies the sprite sheet and
 * front image name from the shared cake model's pan, and Perform only runs the base coroutine.
 */
using System.Collections;
using ZennoVik.Assemblies.Core;

namespace Assemblies.Pavilion01.Prepare
{
    public class PanFront : ZennoVik.Assemblies.Core.Image, IAssemblySprite
    {
        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
                // These values are read when the delegate runs, not when Prepare is called.
                spriteSheetName = Models.Pavilion01.Cake.instance.pan.spriteSheetName;
                imageName = Models.Pavilion01.Cake.instance.pan.imageNameFront;
                return true;
            });
        }
        
        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
        }
    }
}
