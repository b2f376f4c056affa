/*
 * Animates the fry master's reaction each time the presenter reports a new result. A correct
 * result plays the Correct animation and a random voice clip from the list. A too early or too
 * late result plays one of the mistake animations. None only writes a log line.
 */
using System;
using System.Collections.Generic;
using ExtraLinq;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Dalrevel.Presentation.View.Component;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Dalrevel.Presentation.View.Fry
{
    public class Master : UIBehaviour, IButtonView
    {
        [SerializeField] private List<AudioClip> voiceList;
        private List<AudioClip> VoiceList => voiceList;

        protected override void Start()
        {
            this.GetPresenter().OnChangeResultAsObservable().Subscribe(Result).AddTo(this);
        }

        private void Result(ResultType resultType)
        {
            // Any value other than the four listed falls through with no effect.
            switch (resultType)
            {
                case ResultType.None:
                    Debug.Log("None in Master");
                    break;
                case ResultType.Correct:
                    Debug.Log("Correct in Master");
                    GetComponent<Animator>().Play("Correct");
                    // A clip is picked at random from voiceList on each correct result, so
                    // repeated correct results can sound different.
                    GetComponent<AudioSource>().clip = VoiceList.Random();
                    GetComponent<AudioSource>().Play();
                    break;
                case ResultType.TooEarly:
                    Debug.Log("Mistake2 in Master");
                    GetComponent<Animator>().Play("Mistake2");
                    break;
                case ResultType.TooLate:
                    Debug.Log("Mistake4 in Master");
                    GetComponent<Animator>().Play("Mistake4");
                    break;
            }
        }
    }
}
