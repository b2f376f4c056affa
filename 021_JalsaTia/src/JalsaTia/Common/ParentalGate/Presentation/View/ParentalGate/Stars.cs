/*
 * Spawns one Star child from the prefab for each star model the presenter supplies, handing that
 * model to the new view. The list is read only once, at start.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Common.ParentalGate.Presentation.View.ParentalGate
{
    public class Stars : MonoBehaviour, IView
    {
        [SerializeField]
        private GameObject starPrefab;

        private GameObject StarPrefab { get { return starPrefab; } }

        private void Start()
        {
            this.GetPresenter().GetStarModelList().ForEach(model => transform.AddChildView(StarPrefab, model));
        }
    }
}
