/*
 * Holds a timer value whose setter pushes each assigned value to TimerAsObservable subscribers,
 * beside plain public FinishTime and IsPlaying fields.
 */
using System;
using CAFU.Core.Domain.Model;
using UnityEngine;
using UniRx;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class TimerModel : IModel
    {
        
        public float FinishTime;
        public bool IsPlaying;
        
        private float time;
        private ISubject<float> timerSubject = new Subject<float>();
        public IObservable<float> TimerAsObservable
        {
            get { return timerSubject;}
        }
        
        public float Time
        {
            get { return time; }
            set
            {
                time = value;
                timerSubject.OnNext(time);
            }
        }

        public void ResetTime()
        {
            // Writes the backing field directly, so subscribers get no zero value until the next
            // Time assignment.
            time = 0;
        }
    }
}
