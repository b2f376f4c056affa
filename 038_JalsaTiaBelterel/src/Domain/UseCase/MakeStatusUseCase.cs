/*
 * Tracks which make places have been applied and raises a notification when the count reaches the
 * threshold. Maked records the place in the model and then checks the count, and subscribers of
 * OnFinishedMakeAsObservable receive a Unit at that point. Factory creates the subject, and then
 * Initialize creates the model, so instances need to be made through Factory.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.Model;
using UniRx;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class MakeStatusUseCase : IMakeStatusUseCase
    {
        /*****************************
         * 定数
         *****************************/

        #region 定数

        private static readonly int THRESHOLD_MAKED_PLACES = 2;

        #endregion
        /*****************************
         * プロパティ
         *****************************/

        #region プロパティ

        private IMakeStatusModel MakeStatusModel { get; set; }

        private Subject<Unit> OnFinishedMakeSubject { get; set; }

        #endregion
        /*****************************
         * 公開メソッド
         *****************************/

        #region 公開メソッド

        public void Maked(MakeType makeType)
        {
            MakeStatusModel.Maked(makeType);

            // The test is equality, not >=, so the event fires when a call leaves the count at
            // exactly 2. For example, moving from 1 to 2 fires, while a later call moving from 2
            // to 3 does not. If a call leaves the count at 2 again, it fires again.
            if (MakeStatusModel.GetMakedPlaces() == THRESHOLD_MAKED_PLACES)
            {
                OnFinishedMakeSubject.OnNext(Unit.Default);
            }
        }

        public IObservable<Unit> OnFinishedMakeAsObservable()
        {
            return OnFinishedMakeSubject.AsObservable();
        }

        #endregion
        /*****************************
         * 非公開メソッド
         *****************************/

        #region 非公開メソッド

        private void Initialize()
        {
            MakeStatusModel = new MakeStatusModel();
        }

        #endregion
        /*****************************
         * 公開クラス
         *****************************/

        #region 公開クラス

        public class Factory : DefaultUseCaseFactory<MakeStatusUseCase>
        {
            protected override void Initialize(MakeStatusUseCase instance)
            {
                base.Initialize(instance);
                instance.OnFinishedMakeSubject = new Subject<Unit>();
                instance.Initialize();
            }
        }

        #endregion
    }
}
