/*
 * Fetches the banners for a place code, converts them to banner models, picks one at random and
 * publishes it through a BehaviorSubject. The Factory assigns the repository and translator and
 * then calls the private Initialize, which creates the subject. Both public methods dereference
 * that subject, so an instance must come from the Factory before either is called. Each instance
 * owns its own subject, so only subscribers of that instance see its loads.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using System.Linq;
using UniRx;
using JalsaTia.Common.Advertise.Domain.Repository;
using JalsaTia.Common.Advertise.Domain.Translator;
using JalsaTia.Common.Advertise.Domain.Model;
using ExtraLinq;

namespace JalsaTia.Common.Advertise.Domain.UseCase
{
    public class BannerUseCase : IBannerUseCase
    {
        #region -- Factory --
        #region --インスタンスの生成--
        /// <summary>
        ///  インスタンスを生成する.
        /// </summary>
        // 通常、継承先のクラスを使うのでprotectedにしているが。
        // このUseCaseクラスはそのままインスタンスを生成する必要があるのでpublicにする。
        public class Factory : DefaultUseCaseFactory<BannerUseCase>
        {
            /// <param name="instance">
            ///  初期化するインスタンス.
            /// </param>
            protected override void Initialize(BannerUseCase instance)
            {
                base.Initialize(instance);

                // リポジトリのインスタンスを生成する.
                instance.BannerRepository = new BannerRepository.Factory().Create();

                // トランスレータのインスタンスを生成する.
                instance.BannerTranslator = new BannerTranslator.Factory().Create();

                // 各フィールドをセットアップする.
                instance.Initialize();
            }
        }
        #endregion --インスタンスの生成--
        #endregion -- Factory --

        #region -- プロパティ --
        private IBannerRepository BannerRepository { get; set; } = null;
        private IBannerTranslator BannerTranslator { get; set; } = null;
        /// <summary>
        /// Starts as null and holds the latest picked banner; as a BehaviorSubject it replays that
        /// value to each new subscriber.
        /// </summary>
        private BehaviorSubject<IBannerModel> BannerModelSubject { get; set; }
        #endregion -- プロパティ --

        #region -- パブリックメソッド --
        /// <summary>
        ///  placeCodeからバナーをランダムで取得する.
        /// </summary>
        public void LoadBannerModel(string placeCode)
        {
            // 変換
            BannerRepository.FindAllByPlaceCodeAsObservable(placeCode)
                .Select(BannerTranslator.TranslateList)
                .Select(bannerModels => bannerModels.Random())
                .Subscribe(bannerModel =>
                {
                    // Every completed load overwrites the held banner, so after two
                    // LoadBannerModel calls the second random pick is what later subscribers
                    // receive.
                    BannerModelSubject.OnNext(bannerModel);
                });
        }

        /// <summary>
        ///  バナーの取得完了イベント用Observableを返す.
        /// </summary>
        public IObservable<IBannerModel> OnLoadBannerModelAsObservable()
        {
            // The filter hides the initial null, so a subscriber gets nothing until the first load
            // finishes, and after that receives the latest banner as soon as it subscribes.
            return BannerModelSubject
                   .Where(x => x != null);
        }
        #endregion -- パブリックメソッド --

        #region -- プライベートメソッド --
        /// <summary>
        ///  各フィールドをセットアップする.
        /// </summary>
        private void Initialize()
        {
            BannerModelSubject = new BehaviorSubject<IBannerModel>(null);
        }

        #endregion -- プライベートメソッド --
    }
}
