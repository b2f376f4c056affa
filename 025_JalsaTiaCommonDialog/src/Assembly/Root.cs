/*
 * Scene root that ties the dialog and its blocking mask together: Hide starts both hide animations
 * at once, and Disabled marks the dialog as closing. While it exists, multitouch input is turned
 * off, and the previous setting comes back in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Common.Dialog.Assembly
{
    public class Root : MonoBehaviour
    {
        [SerializeField]
        private GameObject goBlockingMask;
        private BlockingMask blockingMask;
        public BlockingMask BlockingMask
        {
            // Assumes goBlockingMask is assigned; the component is fetched once and cached.
            get => blockingMask == null ? blockingMask = this.goBlockingMask.GetComponent<BlockingMask>() :
                                          blockingMask;
        }

        [SerializeField]
        private GameObject goDialog;
        private Dialog dialog;
        public Dialog Dialog
        {
            get => dialog == null ? dialog = this.goDialog.GetComponent<Dialog>() :
                                    dialog;
        }

        /// <summary>
        /// Set in Awake, so the most recently awakened Root replaces any earlier one.
        /// </summary>
        public static Root Instance { private set; get; }
        private bool prevMultiTouchEnabled;
        private void Awake()
        {
            Instance = this;
            prevMultiTouchEnabled = Input.multiTouchEnabled;
            Input.multiTouchEnabled = false;
        }

        private void OnDestroy()
        {
            Input.multiTouchEnabled = prevMultiTouchEnabled;
        }

        public void Hide()
        {
            this.Dialog.Hide();
            this.BlockingMask.Hide();
        }
        
        public void Disabled()
        {
            this.Dialog.Disabled = true;
        }
    }
}
