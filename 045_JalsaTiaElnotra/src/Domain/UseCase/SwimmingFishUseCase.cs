/*
 * Keeps up to ten fish models swimming at once and picks which fish type each new one is. After
 * DeterminateSwimmingFishes runs, a count-change stream raises a request flag whenever the
 * swimming count differs from SWIMMABLE_FISH_COUNT. The request handler clears the flag and adds
 * one model, which changes the count again, so additions repeat until the count reaches ten and
 * start again when RemoveSwimmingFishModel lowers it. The added type is the first uncaught target
 * not already swimming; if there is none, it is a random type outside the targets and the
 * shellfish on screen. Each model is built from prefab and swimming-speed entities looked up by
 * its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using static CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Domain.Model;
using JalsaTia.Elnotra.Domain.Translator;
using Jalsatia.Elnotra.UnityModule;
using UniRx;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    /// <summary>
    /// 泳いでいる魚のユースケース.
    /// Singletonのインスタンスは使用するまではインスタンスを生成しないので、オブジェクトのスコープをManagerクラスで管理しています。
    /// </summary>
    public class SwimmingFishUseCase : ISingletonUseCase
    {
        /// <summary>
        /// 泳ぐ魚の数
        /// </summary>
        private const int SWIMMABLE_FISH_COUNT = 10;

        /// <summary>
        /// 指定した魚を泳がせるか、ランダムな魚を泳がせるか.
        /// </summary>
        /// <param name="targetFishModelList">Target fish model list.</param>
        public void DeterminateSwimmingFishes(List<ITargetFishModel> targetFishModelList)
        {
            // Stored before subscribing because the count stream emits at once, so the handlers
            // below can already run inside this call and read this list.
            TargetFishModelList = targetFishModelList;

            // 追加可能な状態になったタイミングでスイッチをオンにする
            OnAddableSwimmingFishModelAsObservable().Subscribe(_ =>
            {
                // Setting true when the flag is already true emits nothing, so only a change from
                // false starts the request handler.
                RequestAddSwimmingFishModel(true);
            });

            // 魚を増やすリクエストがあった場合に実行
            OnRequestedAddSwimmingFishModelAsObservable().Subscribe(_ =>
            {
                // リクエストをオフにしておく.
                RequestAddSwimmingFishModel(false);

                // 泳がせられる魚がいる場合はその魚を泳がせる.
                if (TargetFishModelList.Any(x => DeterminatableSwimmingFishModel(x.FishType)))
                {
                    // Targets are tried in list order. For example, with targets [A, B, C], A
                    // caught and B swimming, C is added. The flag was cleared just before, so the
                    // count change from this Add can set it back to true and start the next
                    // addition.
                    DeterminateSwimmingFishModel(TargetFishModelList.First(x => DeterminatableSwimmingFishModel(x.FishType)).FishType);
                    // Returning here stops the random fallback from adding a second fish for the
                    // same request.
                    return;
                }

                // それ以外はランダム.
                DeterminateSwimmingFishModelRandomly();
            });
        }

        /// <summary>
        /// 対象のSwimmingFishModelをリストから削除する
        /// </summary>
        /// <param name="swimmingFishModel">Swimming fish model.</param>
        public void RemoveSwimmingFishModel(ISwimmingFishModel swimmingFishModel)
        {
            // The lower count raises the request, so the slot is refilled with a newly chosen fish
            // once DeterminateSwimmingFishes has set up its subscriptions.
            SwimmingFishModelList.Remove(swimmingFishModel);
        }

        /// <summary>
        /// SwimmingFishModelListに追加された時に通知されるイベント.
        /// </summary>
        public IObservable<ISwimmingFishModel> OnAddedSwimmingFishAsObservable()
        {
            // Emits only models added after subscribing. The first fill happens synchronously
            // inside DeterminateSwimmingFishes, so subscribe before that call to see the first
            // fish.
            return SwimmingFishModelList.ObserveAdd().Select(x => x.Value).AsObservable();
        }

        /// <summary>
        /// Looked up by fish type in GetSwimmingFishModel for the prefab child entity; the speed
        /// repository below works the same way.
        /// </summary>
        private CAFU.Generics.Domain.Repository.IGenericRepository<FishPrefabEntityList> FishPrefabRepository { get; set; }

        private CAFU.Generics.Domain.Repository.IGenericRepository<FishSwimmingSpeedEntityList> FishSwimmingSpeedRepository { get; set; }

        private SwimmingFishTranslator SwimmingFishTranslator { get; set; }

        /// <summary>
        /// Replaced by DeterminateSwimmingFishes. Both the caught check and the target-first choice
        /// read it.
        /// </summary>
        private List<ITargetFishModel> TargetFishModelList { get; set; }

        /// <summary>
        /// Every FishType value, filled by the Factory. The random pick draws from it after
        /// excluded types are removed.
        /// </summary>
        private List<FishType> FishTypeList { get; set; }

        private ReactiveCollection<ISwimmingFishModel> SwimmingFishModelList { get; set; }

        /// <summary>
        /// Starts false. It becomes true when a fish may be added, and the handler clears it before
        /// each addition.
        /// </summary>
        private BoolReactiveProperty RequestedAddSwimmingFishModel { get; set; }

        private void RequestAddSwimmingFishModel(bool request)
        {
            RequestedAddSwimmingFishModel.Value = request;
        }

        /// <summary>
        /// SwimmingFishModelを生成する.
        /// </summary>
        private void DeterminateSwimmingFishModel(FishType fishType)
        {
            SwimmingFishModelList.Add(GetSwimmingFishModel(fishType));
        }

        /// <summary>
        /// SwimmingFishModelをランダムで生成する.
        /// ターゲットの種類に存在しない魚を生成したい場合にこのメソッドを使用する
        /// </summary>
        private void DeterminateSwimmingFishModelRandomly()
        {
            // Types excluded from the random pick are every target type, caught or not, plus
            // shellfish already swimming. Non-target, non-shellfish types already swimming are not
            // excluded, so they can appear twice. For example, targets [A, B] with a swimming
            // Scallop exclude A, B and Scallop.
            List<FishType> fishTypeList = TargetFishModelList
                .Select(x => x.FishType)  // 欲しいネタの種類
                .Concat(GetExistsShellfishTypeList())   // いま存在する貝の種類
                .Distinct()   // 重複
                .ToList();

            DeterminateSwimmingFishModel(SampleFishType(fishTypeList));
        }

        /// <summary>
        /// 魚が未捕獲かつ画面に存在していない場合に対象の魚はこのタイミングで泳ぐ
        /// </summary>
        /// <returns><c>true</c>, if swimming fish model was determinated, <c>false</c> otherwise.</returns>
        /// <param name="fishType">Fish type.</param>
        private bool DeterminatableSwimmingFishModel(FishType fishType)
        {
            // A type qualifies only if no caught target entry and no swimming model has that type.
            return !CaughtSwimmingFishType(fishType) && !ExistsSwimmingFishType(fishType);
        }

        /// <summary>
        /// 引数の魚が捕獲済みかどうか
        /// </summary>
        /// <returns><c>true</c>, if swimming fish type was captureded, <c>false</c> otherwise.</returns>
        /// <param name="fishType">Fish type.</param>
        private bool CaughtSwimmingFishType(FishType fishType)
        {
            // Any caught entry of this type counts, even if another entry of the same type is
            // uncaught.
            return TargetFishModelList.Where(x => x.Caught).Select(x => x.FishType).Contains(fishType);
        }

        /// <summary>
        /// 引数の魚が画面に表示されているかどうか
        /// </summary>
        /// <returns><c>true</c>, if swimming fish type was existsed, <c>false</c> otherwise.</returns>
        /// <param name="fishType">Fish type.</param>
        private bool ExistsSwimmingFishType(FishType fishType)
        {
            return SwimmingFishModelList.Select(x => x.FishType).Contains(fishType);
        }

        /// <summary>
        /// この魚は泳がせない
        /// </summary>
        /// <returns>The fish type.</returns>
        /// <param name="exceptFishTypeList">Except fish type list.</param>
        private FishType SampleFishType(List<FishType> exceptFishTypeList = null)
        {
            // Except also collapses duplicates in FishTypeList's result; the random choice is made
            // from what remains.
            return FishTypeList.Except(exceptFishTypeList).ToList().GetRandom();
        }

        /// <summary>
        /// 存在している貝類のリスト
        /// </summary>
        /// <returns>The exists shellfish type list.</returns>
        private List<FishType> GetExistsShellfishTypeList()
        {
            // Only ArkShell, Scallop and SurfClam count as shellfish. There is one entry per
            // swimming model, and the caller removes repeats with Distinct.
            return SwimmingFishModelList.Select(x => x.FishType).Where(x => x == FishType.ArkShell || x == FishType.Scallop || x == FishType.SurfClam).ToList();
        }

        /// <summary>
        /// 表示する魚の情報を生成する
        /// </summary>
        /// <returns>The swimming fish model.</returns>
        /// <param name="fishType">Fish type.</param>
        private ISwimmingFishModel GetSwimmingFishModel(FishType fishType)
        {
            // The translator combines the type with the prefab and speed entities stored under
            // that type.
            return SwimmingFishTranslator.Translate(
                fishType,
                FishPrefabRepository.GetEntity().GetChildEntity(fishType),
                FishSwimmingSpeedRepository.GetEntity().GetChildEntity(fishType)
            );
        }

        /// <summary>
        /// 追加可能な状態になったタイミング
        /// </summary>
        private IObservable<Unit> OnAddableSwimmingFishModelAsObservable()
        {
            // Passing true emits the current count on subscribe, so an empty list starts filling
            // without waiting for a change. A count of exactly ten is filtered out.
            return SwimmingFishModelList
                .ObserveCountChanged(true)
                .Where(x => x != SWIMMABLE_FISH_COUNT)
                .AsUnitObservable();
        }

        /// <summary>
        /// 魚を増やすリクエストがあった場合
        /// </summary>
        private IObservable<Unit> OnRequestedAddSwimmingFishModelAsObservable()
        {
            // The property emits its current value on subscribe and afterwards only on change, so
            // only switches to true reach the handler.
            return RequestedAddSwimmingFishModel
                .Where(x => x)
                .AsUnitObservable();
        }

        public class Factory : DefaultUseCaseFactory<SwimmingFishUseCase>
        {
            protected override void Initialize(SwimmingFishUseCase instance)
            {
                base.Initialize(instance);
                // Sets every private dependency. TargetFishModelList starts empty until
                // DeterminateSwimmingFishes replaces it.
                instance.FishPrefabRepository = new GenericRepository<FishPrefabEntityList, DefaultResolver>.Factory().Create();
                instance.FishSwimmingSpeedRepository = new GenericRepository<FishSwimmingSpeedEntityList, DefaultResolver>.Factory().Create();
                instance.SwimmingFishTranslator = new SwimmingFishTranslator();
                instance.TargetFishModelList = new List<ITargetFishModel>();
                instance.FishTypeList = System.Enum.GetValues(typeof(FishType)).Cast<FishType>().ToList();
                instance.SwimmingFishModelList = new ReactiveCollection<ISwimmingFishModel>();
                instance.RequestedAddSwimmingFishModel = new BoolReactiveProperty(false);
            }
        }
    }
}
