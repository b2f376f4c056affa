/*
 * Animates boiling udon: each assigned Transform jitters sideways on its own timer, and the foam
 * image alternates between two sprites every 100 ms. All timers are disposed with the component.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    public class Boil : UIBehaviour, IView
    {
        [SerializeField] private Transform[] boilUdon;

        [SerializeField] private Image foam;
        [SerializeField] private Sprite[] foamSprites;

        [SerializeField] private float shakeValue = 5.0f;


        protected override void Start()
        {
            foreach ( var udon in boilUdon )
            {
                // Each piece gets its own period between 75 and 125 ms, so the pieces drift out of
                // step.
                var intervalMS = UnityEngine.Random.Range( 75f, 125f );

                Observable.Interval( TimeSpan.FromMilliseconds( intervalMS ) )
                    .Subscribe( l =>
                    {
                        // Tick 0 moves by +shakeValue and tick 1 by −shakeValue, so with the
                        // default 5 each piece is back at its start every two ticks.
                        udon.localPosition += new Vector3( l % 2 == 0 ? this.shakeValue : -this.shakeValue, 0, 0 );
                    } )
                    .AddTo( this );
            }

            Observable.Interval( TimeSpan.FromMilliseconds( 100.0f ) )
                .Subscribe( l =>
                {
                    // Only indices 0 and 1 are used, so foamSprites needs at least two entries.
                    foam.sprite = foamSprites[l % 2];
                } )
                .AddTo( this );
        }
    }
}
