/*
 * Drives the net-lifting round, with one net model per NetPosition value, each carrying a state
 * and a noodle boil state. ChangeNoodleBoilState sets the boil state on unfinished nets and may
 * activate a random waiting net. Choice judges a tapped net by its current state, and TurnEnd
 * either finishes the round or restarts every unfinished net and advances the turn. Each
 * boil-state change also copies a voice and bomb sprite from the repository entry onto the net.
 * Views listen through the exposed observables, several of which map changes back onto a net
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtraLinq;
using JalsaTia.Velnedex.Data.Entity.ScriptableObject;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using UniRx;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    /// <summary>
    /// 今回考慮していない不正一覧
    /// - エフェクトやサウンドの不正
    /// </summary>
    public class NetUseCase : CAFU.Core.Domain.UseCase.IUseCase
    {
        public class Factory : CAFU.Core.Domain.UseCase.DefaultUseCaseFactory<NetUseCase>
        {
            protected override void Initialize(NetUseCase instance)
            {
                base.Initialize(instance);

                // Must be assigned before InitializeModelList, because the subscription set up
                // there reads this repository whenever a net's boil state emits.
                instance.NoodleBoilStateRepository = new CAFU.Generics.Domain.Repository.GenericRepository<
                                                              NoodleBoilStatePairEntityList,
                                                              CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

                instance.InitializeModelList();
            }
        }

        CAFU.Generics.Domain.Repository.IGenericRepository<NoodleBoilStatePairEntityList> NoodleBoilStateRepository
        {
            get;
            set;
        }

        /// <summary>
        /// Emits the net that was tapped while Active.
        /// </summary>
        public Subject<INetModel> OnCorrectBoilStateSubject = new Subject<INetModel>();
        Subject<INetModel> AlreadyDoneSubject = new Subject<INetModel>();
        Subject<Unit> FinishSubject = new Subject<Unit>();
        Subject<int> NextTurnSubject = new Subject<int>();

        List<INetModel> NetModelList;

        void InitializeModelList()
        {
            NetModelList = new List<INetModel>();
            // Creates one net per enum value, in the order Enum.GetValues returns them.
            foreach(NetPosition position in Enum.GetValues(typeof(NetPosition)))
            {
                var net = new CAFU.Core.Domain.Model.DefaultModelFactory<NetModel>().Create();
                net.Position = position;
                net.NoodleBoilState.Subscribe(boilState => {
                    // First throws if the repository list has no entry keyed by the new boil
                    // state.
                    var boilEntity = NoodleBoilStateRepository.GetEntity().List.First(x => x.Key == boilState).Value;
                    net.Voice = boilEntity.Voice;
                    net.BombSprite = boilEntity.BombSprite;
                });

                NetModelList.Add(net);
            }
        }
                

        // ターン
        public int Turn { get; private set; }

        /// <summary>
        /// リロード処理
        /// </summary>
        public void Reload()
        {
            // ターンをセットします
            Turn = 1;

            // モデルを初期化します
            NetModelList.ForEach(x => x.Reload());
        }

        /// <summary>
        /// ターン終了処理
        /// </summary>
        public void TurnEnd()
        {

            // 時間切れ、または全部正解していたら、ターン終了
            if (IsTimeOver() || IsDoneAll())
            {
                // Returns without restarting nets or raising the turn, so Turn keeps the value of
                // the last turn played.
                FinishSubject.OnNext(Unit.Default);
                return;
            }


            // てんをしていないやつは、赤網にする
            NetModelList.Where(x => x.State.Value != NetState.Done).ToList()
                            .ForEach(x => x.State.Value = NetState.Restart);

            // ターン進行
            Turn++;

            // Stage側でスペシャルボイス再生とか
            NextTurnSubject.OnNext(Turn);
        }

        /// <summary>
        /// 全部正解していたら
        /// </summary>
        /// <returns><c>true</c>, if done all was ised, <c>false</c> otherwise.</returns>
        bool IsDoneAll()
        {
            return NetModelList.All(x => x.State.Value == NetState.Done);
        }

        /// <summary>
        /// 規定ターン数を超えたのか
        /// </summary>
        /// <returns><c>true</c>, if time over was ised, <c>false</c> otherwise.</returns>
        bool IsTimeOver()
        {
            // Checked before Turn is raised, so the round finishes at the TurnEnd call made while
            // Turn already equals the limit.
            return Turn >= Constants.Constants.BOIL_FORCE_CLEAR_TURN;
        }
                


        /// <summary>
        /// 選択処理
        /// </summary>
        /// <param name="position">タップされたネットのポジション</param>
        public void Choice(NetPosition position)
        {
            var model = NetModelList.First(x => x.Position == position);

            // States not handled below, such as Correct, Incorrect or Restart, make the tap do
            // nothing.
            if (model.State.Value == NetState.Active)
            {
                // 現在茹で上がり状態であれば、正解

                // 網を正解の状態にします
                ChangeNetState(position, NetState.Correct);

                // 茹で上がりになったことを通知します
                OnCorrectBoilStateSubject.OnNext(model);
            }

            else if (model.State.Value == NetState.Done)
            {
                // 上げ切った網を取られようとしたら、カゴへ飛ばしちゃう

                // 上げ切った網は既にカゴに飛んでいるので、
                // その網が飛び切ってしまったEventを投げる
                AlreadyDoneSubject.OnNext(model);
            }

            else if (model.State.Value == NetState.Wait)
            {
                // 不正解である
                ChangeNetState(position, NetState.Incorrect);
            }
        }

        /// <summary>
        /// 麺系統の状態を変更します。
        /// </summary>
        /// <param name="boilState">指定統</param>
        public void ChangeNoodleBoilState(NoodleBoilState boilState)
        {
            //Done で ない 網を　変更した 状態に変える
            NetModelList.Where(x => x.State.Value != NetState.Done).ToList()
                            .ForEach(x => x.NoodleBoilState.Value = boilState);

            //Done の 役割のネットが存在しないなら
            if (NetModelList.Where(x => x.State.Value == NetState.Done && x.NoodleBoilState.Value == boilState).ToList().Count == 0) ChangeRandomNetState(NetState.Active);
        }


        //網番号と紐づいたタイムラインを取得する　タイムラインは大文字で始まり 下線以降を切り捨てて網番号と紐づけているので、Collect_BからBを取得して紐づける
        public TimelineName.Boil GetCorrectTimelineName(NetPosition position) { return (TimelineName.Boil)Enum.Parse(typeof(TimelineName.Boil), "Collect_" + position.ToString().First()); }

        /// <summary>
        /// 網番号と紐づいたリスタート用のタイムラインを取得します。
        /// </summary>
        public TimelineName.Boil GetRestartTimeLineName(NetPosition position) { return (TimelineName.Boil)Enum.Parse(typeof(TimelineName.Boil), "Restart_" + position.ToString().First()); }


        /// <summary>
        /// 正解状態以外　を　引数 に 変更します。
        /// </summary>
        public void ChangeNetState(NetState netState)
        {
            // Unlike the positional overload, this does not check whether all nets are Done and
            // never emits Finish.
            NetModelList.Where(x => x.State.Value != NetState.Done).ToList()
                            .ForEach(x => x.State.Value = netState);
        }

        /// <summary>
        /// 指定した網の状態を変更します。
        /// </summary>
        public void ChangeNetState(NetPosition position, NetState netState)
        {
            // First throws if no net has this position, and the list holds one net per enum value.
            NetModelList.First(x => x.Position == position).State.Value = netState;

            // すべての網がDoneになったら、終了通知をする
            if (IsDoneAll())
                FinishSubject.OnNext(Unit.Default);
        }

        /// <summary>
        ///ランダムで 網を 変更します。
        /// </summary>
        /// <param name="netState">Net state.</param>
        public void ChangeRandomNetState(NetState netState)
        {
            // Picks one net among those in Wait, so nets in any other state are never chosen.
            NetModelList.Where(x => x.State.Value == NetState.Wait).Random().State.Value = netState;
        }



        public IObservable<INetModel> OnChangeNoodleBoilStateAsObservable(NetPosition position, NoodleBoilState boilState)
        {
            var net = NetModelList.First(x => x.Position == position);
            // Each emission of the matching boil state is replaced by the net model itself, so
            // subscribers get the net rather than the state.
            return NetModelList.First(x => x.Position == position).NoodleBoilState.Where(x => x == boilState).Select(x => net);
        }

        public IObservable<INetModel> OnChangeNoodleBoilStateAsObservable(NetPosition position)
        {
            var net = NetModelList.First(x => x.Position == position);
            // Works like the overload above but without the filter, so every boil-state emission
            // yields the net.
            return NetModelList.First(x => x.Position == position).NoodleBoilState.Select(x => net);
        }
                



        public IObservable<INetModel> OnChangeNetStateAsObservable(NetPosition position, NetState netState)
        {
            var net = NetModelList.First(x => x.Position == position);
            // Passes on only emissions equal to netState, each mapped to the net model.
            return net.State.Where(x => x == netState).Select(x => net);
        }

        public IObservable<INetModel> AlreadyDoneAsObservable(NetPosition position)
        {
            var net = NetModelList.First(x => x.Position == position);
            return AlreadyDoneSubject.Select(x => net);
        }


        public IObservable<int> OnNextTurnAsObservable()
        {
            // Returned as IObservable, so callers can subscribe but cannot push turns.
            return NextTurnSubject;
        }

        public IObservable<Unit> OnFinishAsObservable()
        {
            // Fires from TurnEnd on time over or when all nets are Done, and from the positional
            // ChangeNetState whenever its change leaves every net Done.
            return FinishSubject;
        }

    }
}
