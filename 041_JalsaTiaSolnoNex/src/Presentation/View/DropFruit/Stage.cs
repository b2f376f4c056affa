/*
 * Spawns falling fruit. For each spawn notice from the presenter, it creates a Fruit from the
 * prefab with that notice's model injected. The fruit is first placed under the notice's
 * RectTransform and then moved under the shared spawn parent.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Stage : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        #region inspector

        [SerializeField] private Transform spawnFruitParent;
        [SerializeField] private GameObject fruitPrefab;

        #endregion

        #region property

        private Transform SpawnFruitParent => spawnFruitParent;
        private GameObject FruitPrefab => fruitPrefab;

        #endregion

        #region public,protected and private methods

        private void Start()
        {
            //フルーツの生成
            this.GetPresenter().OnBeginDropFruitAsObservable().Subscribe(SpawnFruit);
        }

        private void SpawnFruit(DropFruitModel.SpawnInformation spawnInformation)
        {
            // Creating the fruit under the pipe's spawn transform puts it at that spawn point. The
            // SetParent call keeps its world position by Unity's default, so only the parent
            // changes and the fruit does not jump.
            var fruit = this.AddChildView<Fruit, IFruitModel>(spawnInformation.RectTransform.transform, FruitPrefab,
                spawnInformation.FruitModel);

            //生成する親を変数に変更する
            fruit.transform.SetParent(SpawnFruitParent);
        }

        #endregion
    }
}
