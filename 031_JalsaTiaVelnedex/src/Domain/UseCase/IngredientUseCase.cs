/*
 * Runs the two ingredient steps, flour then water, as a chain of state machines. The factory
 * builds both models when it initializes the use case, and the replay subject hands them to any
 * subscriber, early or late. Each NextState call advances the first model not yet Done through
 * Wait, Active, Inactive and Done, and finishing flour advances water in the same call. Reload
 * puts every model back to Wait, and observers can watch one model's state for a chosen value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using UniRx;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    /// <summary>
    /// 今回考慮していない不正一覧
    /// - エフェクトやサウンドの不正
    /// </summary>
    public class IngredientUseCase : CAFU.Core.Domain.UseCase.IUseCase
    {
        public class Factory : CAFU.Core.Domain.UseCase.DefaultUseCaseFactory<IngredientUseCase>
        {
            protected override void Initialize(IngredientUseCase instance)
            {
                base.Initialize(instance);

                // Runs after base initialization, so the model list and the replay subject are
                // filled before the use case is handed out.
                instance.InitializeIngredientModel();
            }
        }

        // 粉
        private IIngredientModel FlourModel {    
            get { return IngredientModelList.Find(x => x.Type == IngredientType.Flour); }
        }

        // お水
        private IIngredientModel WaterModel {
            get { return IngredientModelList.Find(x => x.Type == IngredientType.Water); }
        }

        /// <summary>
        /// A ReplaySubject keeps both pushed models, so a view that subscribes after initialization
        /// still receives flour and then water.
        /// </summary>
        public ReplaySubject<IIngredientModel> InitializedIngredientSubject = new ReplaySubject<IIngredientModel>();
        List< IIngredientModel > IngredientModelList = new List< IIngredientModel >();

        void InitializeIngredientModel() {
            // 粉
            var flourModel = new CAFU.Core.Domain.Model.DefaultModelFactory<IngredientModel>().Create();
            flourModel.Type = IngredientType.Flour;

            // 水
            var waterModel = new CAFU.Core.Domain.Model.DefaultModelFactory<IngredientModel>().Create();
            waterModel.Type = IngredientType.Water;

            // List order decides which model CurrentModel treats as current, so flour must be
            // added before water.
            IngredientModelList.Add( flourModel );
            IngredientModelList.Add( waterModel );

            InitializedIngredientSubject.OnNext( flourModel );
            InitializedIngredientSubject.OnNext( waterModel );
        }
                

        /// <summary>
        /// 次の状態に遷移させます
        /// </summary>
        public void NextState()
        {
            var model = CurrentModel();
            if(model == null) {
                return;
            }

            switch( model.State.Value )
            {
            case IngredientState.Wait:
                ChangeState(model.Type, IngredientState.Active);
                break;
            case IngredientState.Active:
                ChangeState(model.Type, IngredientState.Inactive);
                break;
            case IngredientState.Inactive:
                ChangeState(model.Type, IngredientState.Done);
                // When flour moves from Inactive to Done, ActivateNextModel re-enters NextState,
                // so water moves from Wait to Active within this same call.
                ActivateNextModel();
                break;
            case IngredientState.Done:
                break;
            }
        }

        void ActivateNextModel() {
            // Once every model is Done this check fails, and any later NextState call returns at
            // its null check.
            if( IngredientModelList.Exists( x => x.State.Value != IngredientState.Done ) ) {
                NextState();
            }
        }
                

        /// <summary>
        /// リロード処理
        /// </summary>
        public void Reload()
        {
            // Only the states change and the models stay in the list, so the next NextState starts
            // again from flour.
            IngredientModelList.ForEach(x => x.State.Value = IngredientState.Wait);
        }
                

        /// <summary>
        /// 現在のIngredientを取得します
        /// </summary>
        /// <returns>The model.</returns>
        IIngredientModel CurrentModel()
        {
            // Returns null when every model is Done.
            return IngredientModelList.FirstOrDefault(x => x.State.Value != IngredientState.Done);
        }
                


        /// <summary>
        /// 引数の状態に変更します
        /// </summary>
        /// <param name="state">指定state</param>
        void ChangeState(IngredientType type, IngredientState state)
        {
            // First throws if no model of that type exists.
            IngredientModelList.First(x => x.Type == type).State.Value = state;
        }
                

        /// <summary>
        /// 引数の状態に変更されたらイベントを通知します
        /// </summary>
        /// <param name="state">指定state</param>
        public IObservable<Unit> OnChangeStateAsObservable(IngredientType type, IngredientState state)
        {
            return IngredientModelList.First(x => x.Type == type).State.Where( x => x == state ).AsUnitObservable();
        }
    }
}
