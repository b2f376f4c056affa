/*
 * On start, adds one child of the customer prefab under this transform for each customer model the
 * presenter returns, passing that model to the new view.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Elnotra.Presentation.View.Sushi
{
    public class Customers : MonoBehaviour, IView
    {
        [SerializeField]
        private GameObject prefabCustomer;

        public GameObject PrefabCustomer => prefabCustomer;

        private void Start()
        {
            this.GetPresenter().GetCustomerModelList()
                .ForEach(customerModel =>
                {
                    transform.AddChildView(PrefabCustomer, customerModel);
                });
        }
    }
}
