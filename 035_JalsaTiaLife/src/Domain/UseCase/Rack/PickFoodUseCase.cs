/*
 * Tracks one drag of a food item in the rack and reports each stage through UniRx subjects. A
 * caller first calls PreparePickingFoods, then StartPickingFood with the item, then moves it in
 * and out of the basket with DroppingFoodToBasket and LeavingFoodFromBasket, and ends with
 * FinishPickingFood. That last call reads the basket flag to decide whether the drop landed in the
 * basket or outside. It compares the picked food against CorrectFoodName and emits the matching
 * event before the finish event. The subjects are created in Initialize, which the nested Factory
 * calls, and subscribers reach them through the Observable methods as read-only streams.
 */
using System;
using System.Linq;
using ExtraLinq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using UniRx;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase.Rack
{
    /// <summary>
    /// 食材選択のユースケース。
    /// </summary>
    public class PickFoodUseCase : IPickFoodUseCase
    {
        /// <summary>
        /// ラック音声リポジトリ。
        /// </summary>
        /// <value>ラック音声リポジトリ。</value>
        private IGenericRepository<RackVoiceEntityList> RackVoiceEntityListRepository;

        /// <summary>
        /// 持ち上げている食材のモデル。
        /// </summary>
        /// <value>持ち上げている食材のモデル。</value>
        public IFoodModel PickedFood { get; private set; }

        /// <summary>
        /// 食材カゴ内にいるか否か。
        /// </summary>
        /// <value>食材カゴ内にいる場合は<c>true</c>、そうでない場合は <c>false</c>。</value>
        private bool IsInsideBasket { get; set; }

        /// <summary>
        /// 正しい食材名。
        /// </summary>
        /// <value>正しい食材名。</value>
        public Enum CorrectFoodName { get; set; }

        /// <summary>
        /// ピック食材して良いか否か。
        /// </summary>
        /// <value>ピック食材して良い場合は<c>true</c>、そうでない場合は <c>false</c>。</value>
        public bool CanPickFood { get; set; }

        /// <summary>
        /// 食材をピック食材しているか否か。
        /// </summary>
        /// <value>食材をピック食材している場合は<c>true</c>、そうでない場合は <c>false</c>。</value>
        public bool IsPicking { get { return PickedFood != null; } }

        /// <summary>
        /// 採取済みか否か。
        /// </summary>
        /// <value>採取済みの場合はtrue、未採取の場合はfalse。</value>
        public bool IsAlreadyPicked { get; set; }

        /// <summary>
        /// 食材ピックが可能になった時に発行する購読。
        /// </summary>
        /// <value>食材ピックが可能になった時に発行する購読。</value>
        private Subject<Unit> OnPreparePickingFoods { get; set; }

        /// <summary>
        /// 食材ピックが開始した時に発行する購読。
        /// </summary>
        /// <value>食材ピックが開始した時に発行する購読。</value>
        private Subject<IFoodModel> OnStartPickingFood { get; set; }

        /// <summary>
        /// 食材ピックが食材カゴに入った時に発行する購読。
        /// </summary>
        /// <value>食材ピックが食材カゴに入った時に発行する購読。</value>
        private Subject<RackSelectVoiceType> OnDropFoodToBasket { get; set; }

        /// <summary>
        /// 食材を間違わずドロップした時に発行する購読。
        /// </summary>
        /// <value>食材を間違わずドロップした時に発行する購読。</value>
        private Subject<Unit> OnDropFoodToBasketCorrectly { get; set; }

        /// <summary>
        /// 食材を間違えてドロップした時に発行する購読。
        /// </summary>
        /// <value>食材を間違えてドロップした時に発行する購読。</value>
        private Subject<Unit> OnDropFoodToBasketIncorrectly { get; set; }

        /// <summary>
        /// 食材がまだ採取済みであった時に発行する購読。
        /// </summary>
        /// <value>食材がまだ採取済みであった時に発行する購読。</value>
        private Subject<Unit> OnDropFoodToBasketAlready { get; set; }

        /// <summary>
        /// 食材ピックが食材カゴにいなかった時に発行する購読。
        /// </summary>
        /// <value>食材ピックが食材カゴにいなかった時に発行する購読。</value>
        private Subject<Unit> OnDropFoodOutside { get; set; }

        /// <summary>
        /// 食材ピックが終了した時に発行する購読。
        /// </summary>
        /// <value>食材ピックが終了した時に発行する購読。</value>
        private Subject<Unit> OnFinishPickingFood { get; set; }

        /// <summary>
        /// 食材ピックが可能か否かを判定します。
        /// </summary>
        public void PreparePickingFoods()
        {
            // CanPickFood is set before the event is emitted, so subscribers reacting to it
            // already see picking allowed.
            CanPickFood = true;
            OnPreparePickingFoods.OnNext(Unit.Default);
            // Completing the subject makes this a one-time signal: later calls emit nothing more,
            // and a subscriber that joins after the first call receives only the completion.
            OnPreparePickingFoods.OnCompleted();
        }

        /// <summary>
        /// 食材ピック可能が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材ピック可能が発行した時に発行する購読。</returns>
        public IObservable<Unit> OnPreparePickingFoodsObservable()
        {
            return OnPreparePickingFoods.AsObservable();
        }

        /// <summary>
        /// 食材ピックを開始します。
        /// </summary>
        /// <param name="food">食材。</param>
        public void StartPickingFood(IFoodModel food)
        {
            PickedFood = food;
            // Each new pick begins outside the basket, so a flag left over from the previous drag
            // cannot count the new item as dropped in.
            IsInsideBasket = false;
            OnStartPickingFood.OnNext(PickedFood);
        }

        /// <summary>
        /// 食材ピック開始が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材ピック開始が発行した時に発行する購読。</returns>
        public IObservable<IFoodModel> OnStartPickingFoodObservable()
        {
            return OnStartPickingFood.AsObservable();
        }

        /// <summary>
        /// 食材ピックが食材カゴに入った時を呼び出します。
        /// </summary>
        public void DroppingFoodToBasket()
        {
            // This method and LeavingFoodFromBasket only toggle the flag; nothing is emitted until
            // FinishPickingFood reads it.
            IsInsideBasket = true;
        }

        /// <summary>
        /// 食材ピックが食材カゴから出た時を呼び出します。
        /// </summary>
        public void LeavingFoodFromBasket()
        {
            IsInsideBasket = false;
        }

        /// <summary>
        /// 食材ピックを終了します。
        /// </summary>
        public void FinishPickingFood()
        {
            // The flag holds whichever of DroppingFoodToBasket or LeavingFoodFromBasket was called
            // last, or false if neither was called since StartPickingFood.
            if (IsInsideBasket)
            {
                DroppedFoodToBasket();
            }
            else
            {
                DroppedFoodOutside();
            }
            // The finish event comes after the drop outcome, so subscribers see the result first
            // and then the end of the pick.
            OnFinishPickingFood.OnNext(Unit.Default);
        }

        /// <summary>
        /// 食材ピック終了が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材ピック終了が発行した時に発行する購読。</returns>
        public IObservable<Unit> OnFinishPickingFoodObservable()
        {
            return OnFinishPickingFood.AsObservable();
        }

        /// <summary>
        /// 食材が食材カゴ内でドロップされた時に呼び出します。
        /// </summary>
        private void DroppedFoodToBasket()
        {

            // A null CorrectFoodName counts as a wrong drop; otherwise Enum.Equals needs both the
            // same enum type and the same value as PickedFood.Name to count as correct.
            if (CorrectFoodName != null && CorrectFoodName.Equals(PickedFood.Name))
            {
                // For example, dropping the correct food twice emits Correctly on the first drop,
                // which sets IsAlreadyPicked, and Already on the second; the flag stays true until
                // a caller clears it through its setter.
                if (IsAlreadyPicked)
                {
                    OnDropFoodToBasketAlready.OnNext(Unit.Default);
                }
                else
                {
                    IsAlreadyPicked = true;
                    OnDropFoodToBasketCorrectly.OnNext(Unit.Default);
                }
            }
            else
            {
                OnDropFoodToBasketIncorrectly.OnNext(Unit.Default);
            }

            // Clearing PickedFood makes IsPicking report false once a basket drop has been judged.
            PickedFood = null;
        }

        /// <summary>
        /// 食材を間違わずドロップした時が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材を間違わずドロップした時に発行する購読。</returns>
        public IObservable<Unit> OnDropFoodToBasketCorrectlyObservable()
        {
            return OnDropFoodToBasketCorrectly.AsObservable();
        }

        /// <summary>
        ///食材を間違えてドロップした時が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材を間違えてドロップした時に発行する購読。</returns>
        public IObservable<Unit> OnDropFoodToBasketIncorrectlyObservable()
        {
            return OnDropFoodToBasketIncorrectly.AsObservable();
        }

        /// <summary>
        ///食材がもう採取済みであった時が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材がもう採取済みであった時に発行する購読。</returns>
        public IObservable<Unit> OnDropFoodToBasketAlreadyObservable()
        {
            return OnDropFoodToBasketAlready.AsObservable();
        }

        /// <summary>
        /// 食材がドロップされなかった時に呼び出します。
        /// </summary>
        private void DroppedFoodOutside()
        {
            // This path leaves PickedFood set, so IsPicking still reports true after a drop
            // outside until the next StartPickingFood replaces it.
            OnDropFoodOutside.OnNext(Unit.Default);
        }

        /// <summary>
        /// 食材ドロップしなかった時が発行した時に発行する購読を取得します。
        /// </summary>
        /// <returns>食材ドロップしなかった時に発行する購読。</returns>
        public IObservable<Unit> OnDropFoodOutsideObservable()
        {
            return OnDropFoodOutside.AsObservable();
        }

        /// <summary>
        /// 選択音声を取得します。
        /// </summary>
        /// <param name="voiceType">選択音声種別。</param>
        /// <returns>選択音声。</returns>
        public UnityEngine.AudioClip GetSelectVoice(RackSelectVoiceType voiceType)
        {
            // Only voice entries whose Type equals the requested type are kept, and one of them is
            // chosen at random, so repeated calls for the same type can return different clips.
            var entity = RackVoiceEntityListRepository.GetEntity().List.Where(item => { return item.Type == voiceType; });
            return entity.Random().AudioClip;
        }

        /// <summary>
        /// Every subject is created here, and the event methods and Observable methods dereference
        /// them, so the instance must be built through the Factory before use.
        /// </summary>
        private void Initialize()
        {
            OnPreparePickingFoods = new Subject<Unit>();

            OnStartPickingFood = new Subject<IFoodModel>();

            OnDropFoodToBasket = new Subject<RackSelectVoiceType>();
            OnDropFoodToBasketCorrectly = new Subject<Unit>();
            OnDropFoodToBasketIncorrectly = new Subject<Unit>();
            OnDropFoodToBasketAlready = new Subject<Unit>();
            OnDropFoodOutside = new Subject<Unit>();

            OnFinishPickingFood = new Subject<Unit>();
        }

        /// <summary>
        /// 食材採取のユースケースのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<PickFoodUseCase>
        {
            protected override void Initialize(PickFoodUseCase instance)
            {
                base.Initialize(instance);

                instance.RackVoiceEntityListRepository = new GenericRepository<RackVoiceEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                // The private Initialize is reached only through this factory hook, so an instance
                // created any other way has no subjects.
                instance.Initialize();
            }
        }
    }

}
