/*
 * Plays a lamp's Hide animation once the presenter's time reaches five units for each step of the
 * lamp's index.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Dalrevel.Presentation.View.Component;
using UniRx;
using UnityEngine.EventSystems;
using CAFU.Stopwatch.Presentation.View;

namespace JalsaTia.Dalrevel.Presentation.View.Fry
{
    public class Lamp : UIBehaviour,
        IButtonView
    {
        [SerializeField] private int index;

        private int Index => index;

        protected override void Start()
        {

            // Take(1) hides the lamp only once. For example, with index 2 it hides when time first
            // reaches 10, and with index 0 it hides on the first value.
            this.GetPresenter().GetTimeAsObservable().Where(time => time / 5 >= Index).Take(1).Subscribe(time =>
            {
                HideLamp();
            }).AddTo(this);
        }

        private void HideLamp()
        {
            this.GetComponent<Animator>().Play("Hide");
        }
    }
}
