/*
 * Shows a level badge. Start fires its Show animation, and SetImage picks a sprite from the
 * inspector array, using the LevelCode's numeric value as the index.
 */
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Gummi.Model;
using AccessorUtility;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class Level : MonoBehaviour, IAnimatorAccessor
    {
        [SerializeField]
        Sprite[] sprites = null;
        public Sprite[] Sprites
        {
            get
            {
                return sprites;
            }
        }

        //Animation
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

        public void SetImage(LevelCode levelCode)
        {
            // The enum value is used as the array index, so the sprites must be ordered to match
            // LevelCode. A value past the end of the array throws IndexOutOfRangeException.
            GetComponent<Image>().sprite = Sprites[(int)levelCode];
        }
    }
}
