/*
 * At Start, swaps in the serialized sprite on every platform except the iPhone player, the editor
 * included; on iPhone the Image keeps its scene sprite.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Obdara.Presentation.View.Photography_Dialog
{
    public class Message :
            UIBehaviour
    {
        [SerializeField] private Sprite androidMessage;
        private Sprite AndroidMessage => androidMessage;

        protected override void Start()
        {
            base.Start();

            if(UnityEngine.Application.platform != RuntimePlatform.IPhonePlayer)
            {
                GetComponent<UnityEngine.UI.Image>().sprite = AndroidMessage;
            }
        }

    }
}
