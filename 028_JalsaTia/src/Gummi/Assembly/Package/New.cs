using UnityEngine;
using UnityEngine.UI;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class New : MonoBehaviour, IAnimatorAccessor
    {
        //Animation　ここから
        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";

        // Use this for initialization
        void Start()
        {
            Show();
        }

        // Update is called once per frame
        void Update()
        {

        }

        private void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }
    }
}
