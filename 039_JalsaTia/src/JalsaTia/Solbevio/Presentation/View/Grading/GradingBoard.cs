/*
 * Base for the grading boards: a subclass starts its animation in Begin and reports completion by
 * pushing onto the shared end subject, which callers read through OnEndAsObservable.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Presentation.Presenter.Grading;
using System;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    public class GradingBoard : MonoBehaviour, IView
    {
        /// <summary>
        /// Protected so subclasses can emit on it, while outside code only sees it as an
        /// observable.
        /// </summary>
        protected ISubject<Unit> OnEndSubject { get; set; } = new Subject<Unit>();

        public IObservable<Unit> OnEndAsObservable
        {
            get
            {
                return OnEndSubject;
            }
        }

        public virtual void Begin()
        {

        }
    }
}
