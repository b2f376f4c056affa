/*
 * Full-screen menu image sized to the container. It plays a prompt voice and creates the home
 * button plus the reward, make and sell buttons, giving each button this menu as its parent. When
 * a button is tapped, it calls its matching Selected method, which calls NotSelected on the other
 * two buttons so that they stop taking input.
 */
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Behaviour;
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities.Game;
using UnityEngine;

namespace Assemblies.Pavilion06.Prepare
{
    /// <summary>
    /// メニュー画面.
    /// </summary>
    public class MenuArea : Image, IAssemblySprite
    {
        private MenuButtonMake buttonMake;
        private MenuButtonSell buttonSell;
        private MenuButtonReward buttonReward;

        public override void Prepare() 
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(() =>
            {
                // Both the size and the image size come from Container.instance, so the container
                // must already have woken up.
                size      = Container.instance.size;
                imageSize = Container.instance.size;

                return true;
            });
        }

        public override System.Collections.IEnumerator Perform() 
        {
            yield return StartCoroutine(base.Perform());
            
            this.Instantiate<ButtonHome>().spriteSheetName = "Pavilion06/Prepare/Parts01";
            sequence.InitOrLoad("Init").Wait(1.25f).PlayVoice("Pavilion06/Prepare/VO_mc_menu_choose").Run();

            buttonReward = this.Instantiate<MenuButtonReward>();
            // Parent is assigned right after Instantiate; the button's prepare delegate returns
            // false until it is set.
            buttonReward.parent = this;
            
            buttonMake = this.Instantiate<MenuButtonMake>();
            buttonMake.parent = this;

            buttonSell = this.Instantiate<MenuButtonSell>();
            buttonSell.parent = this;
        }

        /// <summary>
        /// These fields are filled only in Perform, so a Selected call before then would hit null
        /// buttons.
        /// </summary>
        public void SelectedMake()
        {
            buttonSell.NotSelected();
            buttonReward.NotSelected();
        }

        public void SelectedSell()
        {
            buttonMake.NotSelected();
            buttonReward.NotSelected();
        }

        public void SelectedReward()
        {
            buttonMake.NotSelected();
            buttonSell.NotSelected();
        }
    }
}
