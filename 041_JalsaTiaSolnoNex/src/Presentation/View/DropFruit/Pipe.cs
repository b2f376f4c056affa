/*
 * A pipe that drops one fruit type. Start places it on screen and registers its fruit image's
 * RectTransform with the presenter as the spawn point for that type. Each pointer down on the
 * image asks the presenter to drop that fruit and plays the click sound. The image stops taking
 * raycasts while the presenter reports that type as dropping. Index must be set before Start runs,
 * because Start reads it for the x position.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using ExtraLinq;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Pipe : MonoBehaviour, IInjectableView<IFruitModel>
    {
        #region inspector

        [SerializeField] private Image fruitImage;

        #endregion

        #region const

        /// <summary>
        /// Start places pipe i at x = (i - 3) * 260 + 130, so index 0 sits at -650, index 3 at 130
        /// and index 4 at 390. The y value is picked at random from the four heights.
        /// </summary>
        private const float DISTANCE_X = 260;
        private static readonly List<float> POSITION_Y_LIST = new List<float>() {310, 370, 430, 490};

        #endregion

        #region property

        private Image FruitImage => fruitImage;
        public int Index { private get; set; }
        private IFruitModel FruitModel { get; set; }

        #endregion

        #region public,protected and private methods

        public void Inject(IFruitModel model)
        {
            FruitModel = model;

            FruitImage.sprite = FruitModel.DropFruitButtonImage;
        }

        private void Start()
        {
            //配置座標を決める
            GetComponent<RectTransform>().anchoredPosition =
                new Vector2((Index - 3) * DISTANCE_X + 130, POSITION_Y_LIST.Random());

            //落下位置の登録
            this.GetPresenter().RegisterSpawner(FruitModel.FruitType, FruitImage.GetComponent<RectTransform>());

            //先端の円をクリックでフルーツを落とす
            FruitImage.OnPointerDownAsObservable()
                .Subscribe(_ => this.GetPresenter().OnClickFruitButton(FruitModel.FruitType));

            //クリック音
            FruitImage.OnPointerDownAsObservable().Subscribe(_ => GetComponent<AudioSource>().Play());

            //先端の円を無効化判定
            this.GetPresenter().OnChangeDroppingFruitState(FruitModel.FruitType)
                .Subscribe(x => FruitImage.raycastTarget = !x);
        }

        #endregion
    }
}
