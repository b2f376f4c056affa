/*
 * Shows one page background. At start it stays active only when its zero-based index equals the
 * presenter's page minus one, so on page 1 only index 0 stays visible.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using ViewExtension = JalsaTia.Life.Presentation.View.RewardStamp.ViewExtension;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public class Background : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        [SerializeField] private int index;

        private int Index => index;


        protected override void Start()
        {
            base.Start();
            SetActive();
        }

        private void SetActive()
        {
            gameObject.SetActive(this.GetPresenter().GetPage() - 1 == Index);
        }
    }
}
