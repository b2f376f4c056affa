/*
 * Builds the pipe row: Start adds one Pipe per model in the presenter's randomized fruit list,
 * injecting that model.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Pipes : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        #region inspector

        [SerializeField] private GameObject pipePrefab;

        #endregion

        #region property

        private GameObject PipePrefab => pipePrefab;

        #endregion

        #region public,protected and private methods

        private void Start()
        {
            //選ばれた果物分パイプを生成する
            var index = 0;
            this.GetPresenter().GetRandomizedFruitModelList().ForEach(x =>
            {
                var pipe = this.AddChildView<Pipe, IFruitModel>(transform, PipePrefab, x);
                // index++ hands out 0, 1, 2 in list order. Pipe's Start reads the value later, so
                // it must be assigned here right after creation.
                pipe.Index = index++;
            });
        }

        #endregion
    }
}
