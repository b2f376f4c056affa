using CAFU.Core.Presentation.View;
using System.Linq;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.ChoiceLorvora
{
    /// <summary>
    /// View of Lorvoras
    /// </summary>
    public class Lorvoras : MonoBehaviour, IView
    {
        #region Private In Editor
        /// <summary>
        /// Getter of PrefabLorvora
        /// </summary>
        private GameObject PrefabLorvora { get { return prefabLorvora; } }

        [SerializeField]
        /// <summary>
        /// Prefab of Lorvora
        /// </summary>
        private GameObject prefabLorvora;
        #endregion

        // Called at starting
        private void Start()
        {
            // Called at changing person type
            this.GetPresenter().OnChangePersonAsObservable().Subscribe(_ =>
            {
                Render();
            });
        }

        /// <summary>
        /// Render
        /// </summary>
        private void Render()
        {
            // Old views are destroyed before new ones are added so a person change never leaves
            // two rows; Destroy is deferred, but the new children are not of the old lists.
            GetComponentsInChildren<Lorvora>().ToList().ForEach(x =>
            {
                Destroy(x.gameObject);
            });

            // One view per model in list order; each positions itself from its own LorvoraType,
            // not from this order.
            this.GetPresenter().GetLorvoraModelList().ForEach(model =>
            {
                transform.AddChildView<Lorvora, Domain.Model.ILorvoraModel>(PrefabLorvora, model);
            });
        }
    }
}
