/*
 * A panel sized to the title Container during preparation. Perform builds ParentBG2, a logo, a
 * text, a close button and two more buttons, then slides the panel to y 0 in 0.25 s. Hide is
 * called by the close button's event and by Container.DoBack. It slides the panel to y -1536 and
 * destroys it 0.5 s later, after the 0.25 s slide has ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion06.Title
{
    public class ParentBG1 : Image, IAssemblySprite
    {

        public ParentBG1()
        {

        }

        public override void Prepare()
        {
            base.Prepare();
            onPrepareDelegateList.Add(() =>
            {
              
                // Container.instance must already be set here, or this line throws a
                // NullReferenceException.
                size = Container.instance.size;
                imageSize = Container.instance.size;

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // お店の箱オブジェクトの生成
            this.Instantiate<ParentBG2>();

            this.Instantiate<logo_mac>();
            this.Instantiate<text>();
            // 閉じるボタンの生成
			ButtonClose btnClose = this.Instantiate<ButtonClose>();
			//ボタンCloseDownのイベントデリゲートの内容を登録
			btnClose.ButtonCloseDown += new ButtonClose.ButtonCloseDownHandler(Hide);
            // McAdventureボタンの生成
            this.Instantiate<ButtonMcAdventure>();


            this.Instantiate<ButtonQuality>();

            this.MoveToY(0, .25f, EaseType.easeOutSine, LoopType.none);

        }

        public void Hide()
        {
			sequence.InitOrLoad("hide").
			Add(() => {
                this.MoveToY(-1536, .25f, EaseType.easeOutSine, LoopType.none);
            }).
			Wait(0.5f).
			Add(() => {
				Destroy(this.gameObject);
			}).Run();
        }
    }
   
}
