/*
 * Package cover component. Start ties it to the shared event-activation control. It then plays
 * Show for a pack that was already shown, or hands a new pack to Root's new-arrivals handling.
 * SetImage picks the cover sprite by package type. SaveShown and SaveHideNewBadge set one flag on
 * Pack and save the whole game model.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using AccessorUtility;

using UniRx;
using UniRx.Triggers;

using UnityModule;

using JalsaTia.Gummi.Library;
using JalsaTia.Gummi.Manager;
using EventActivatorHandler = UnityModule.Singleton<UnityModule.EventActivator>;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class Package : UIBehaviour, IAnimatorAccessor
    {
        [SerializeField]
        Sprite[] goSprites = null;
        public Sprite[] Sprites
        {
            get
            {
                if (goSprites != null)
                {
                    return goSprites;
                }
                return null;
            }
        }


        public Model.Pack Pack { get; set; }


        private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
        private const string ANIMATOR_TRIGGER_NAME_SHOW_NEW = "ShowNew";

        protected override void Start()
        {
            base.Start();

            // イベント発火のコントロールを登録する
            this.RegisterEventActivationHandler();

            // Pack must be assigned before Start runs, because Shown is read here.
            if(Pack.Shown)
            {
                Show();
            }
            else
            {
                // For an unshown pack, PackageScrollRect's new-arrivals path later calls SaveShown
                // and ShowWithNewAnimation on the last package.
                Root.Instance.ShowNewArrivals();
            }
        }

        void Update()
        {

        }

        /// <summary>
        /// 表示する。
        /// </summary>
        private void Show()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
        }

        /// <summary>
        /// 新規表示する。
        /// </summary>
        public void ShowWithNewAnimation()
        {
            this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW_NEW);
        }

        public void SetImage(JalsaTia.Gummi.Model.PackageType packageType)
        {
            // The package type's numeric value is the sprite index, so the inspector array must
            // follow the PackageType order.
            GetComponent<Image>().sprite = Sprites[(int)packageType];
        }

        public void SaveShown()
        {
            Pack.Shown = true;
            // Each flag change saves the whole game model at once.
            Model.Manager.Instance.Game.Save();
        }

        public void SaveHideNewBadge()
        {
            Pack.HideNewBadge = true;
            Model.Manager.Instance.Game.Save();
        }
    }
}
