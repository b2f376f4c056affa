/*
 * Animates a dice roll: each value from the presenter's dice stream binds the matching result
 * object into the DiceShake timeline's "DiceResult" track and plays it. When a behaviour in that
 * timeline stops, the presenter is told the roll has finished and is given this object's scene.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Application.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityModule.Playables;

namespace JalsaTia.Solbevio.Presentation.View.MapDice
{
    using Application.Enumerates;
    using Data.Entity;
    using Presentation.Presenter;

    public class Dice : MonoBehaviour, IView
    {
        [SerializeField]
        private GameObject[] resultTimelines;

        public GameObject[] ResultTimelines => resultTimelines;

        private void Start()
        {
            // まだ、たくさんIViewがあるため、専用のPresenterを作った。
            // 他でIViewが1つの時は同じような名前を作らず、IViewのPrefix無しのInterfaceで良いと思う。
            this.GetPresenter().DiceValueAsObservable
                .Subscribe(value => RunAnimation(value))
                .AddTo(this);

            this.GetPresenter().GetPlayableDirector(TimelineName.MapDice.DiceShake)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => this.GetPresenter().FinishRollDice(gameObject.scene))
                .AddTo(this);
        }

        private void RunAnimation(int value)
        {
            var playableDirector = this.GetPresenter().GetPlayableDirector(TimelineName.MapDice.DiceShake);
            // Values are 1-based: a roll of 3 binds resultTimelines[2], so every value must lie
            // between 1 and the array length.
            playableDirector.SetReferenceValueByPlayableAssetName("DiceResult", ResultTimelines[value - 1]);
            playableDirector.Play();
        }
    }
}
