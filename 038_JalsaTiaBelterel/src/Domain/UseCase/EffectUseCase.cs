/*
 * Cycles through effect types and reports button taps together with the current type.
 * ChangeEffectType advances a state model from Type_01 toward Type_05 and wraps back, and
 * OnChangeEffectTypeAsObservable exposes those changes. OnTapEffectButton pushes the current type
 * into the tap stream read through OnShowEffectAsObservable. Button sprites are looked up by type
 * in a repository-backed list.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Model;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using UniRx;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase {

    /// <summary>
    /// エフェクト関係のユースケースクラス
    /// </summary>
    public class EffectUseCase : IEffectUseCase {

        // エフェクトステータスモデル
        private GenericStateModel<EffectType> EffectTypeStateModel { get; set; }

        // エフェクトボタン情報レポジトリクラス
        private IGenericRepository<EffectsButtonPairEntityList> EffectsButtonPairEntityListRepository { get; set; }

        // エフェクトボタンをタップした時のストリーム
        private Subject<EffectType> OnTapEffectButtonSubject { get; set; }

        /// <summary>
        /// エフェクトボタンのタップ
        /// </summary>
        public void OnTapEffectButton() {
            // Sends the type that is current at tap time, so a tap after ChangeEffectType reports
            // the new type.
            OnTapEffectButtonSubject.OnNext(EffectTypeStateModel.GetCurrent());
        }

        /// <summary>
        /// エフェクトタイプの切り替え
        /// このユースケースしかEffectTypeStateModelを触れない
        /// 外で参照し使用してOK
        /// </summary>
        public void ChangeEffectType() {
            // Type_05 is treated as the last type: at Type_05 the model is set back to Type_01,
            // while at Type_02, for example, Next is called instead.
            if (LastEffectType()) {
                // NOTE : エフェクトタイプが最後だったら最初に戻す
                EffectTypeStateModel.Change(EffectType.Type_01, false);
            } else {
                EffectTypeStateModel.Next();
            }
        }

        /// <summary>
        /// エフェクトのボタン画像を取得
        /// </summary>
        /// <returns>エフェクトの画像が帰ってくる</returns>
        /// <param name="effectType">Effect type.</param>
        public Sprite GetEffectsButtonImage(EffectType effectType) {
            // First throws InvalidOperationException when no entry has the given key, so every
            // EffectType requested needs a matching entry in the list.
            return EffectsButtonPairEntityListRepository
                .GetEntity()
                .List
                .First(entity => entity.Key == effectType)
                .Value
                .Image;
        }

        /// <summary>
        /// エフェクトボタンのタップを監視
        /// タップが起きたらEffectのタイプが流れる
        /// </summary>
        /// <returns>タイプが流れていく</returns>
        public IObservable<EffectType> OnShowEffectAsObservable() {
            return OnTapEffectButtonSubject.AsObservable();
        }

        /// <summary>
        /// 現在のエフェクトタイプを監視
        /// ChangeEffectTypeで切替えができる
        /// </summary>
        /// <returns>エフェクトタイプ</returns>
        public IObservable<EffectType> OnChangeEffectTypeAsObservable() {
            return EffectTypeStateModel.OnChangeAsObservable();
        }

        // Private methods
        private bool LastEffectType() {
            // Only Type_05 counts as the end of the cycle.
            return EffectTypeStateModel.GetCurrent() == EffectType.Type_05;
        }

        private void Initialize() {
        }

        public class Factory : DefaultUseCaseFactory<EffectUseCase> {

            protected override void Initialize(EffectUseCase instance) {
                base.Initialize(instance);
                // Starts at Type_01, the same value the wrap-around restores.
                instance.EffectTypeStateModel = new GenericStateModel<EffectType>(EffectType.Type_01);
                instance.EffectsButtonPairEntityListRepository = new GenericRepository<EffectsButtonPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                // The tap subject is created only here, so OnTapEffectButton must not be called
                // before the Factory has run.
                instance.OnTapEffectButtonSubject = new Subject<EffectType>();
                instance.Initialize();
            }
        }
    }
}
