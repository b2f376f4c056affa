/*
 * Chooses what follows the result animation once it ends.
 */
using UnityEngine;
using JalsaTia.Gummi.Manager;

namespace JalsaTia.Gummi.Assembly.Game_Result
{
    public class Result : MonoBehaviour
    {
        // Unity

        void Start()
        {

        }

        void Update()
        {

        }

        // Other

        public void OnEndShow()
        {
            // Stage Ids 1 and 2 go straight to the buttons; any other Id shows the banner first,
            // and hiding the banner shows the buttons.
            switch(UnityModule.Singleton<Manager.Game>.Instance.Stage.Id)
            {
                case 1:
                case 2:
                    Root.Instance.ShowButtons();
                    break;
                default:
                    Root.Instance.ShowBanner();
                    break;
            }
        }
    }
}
