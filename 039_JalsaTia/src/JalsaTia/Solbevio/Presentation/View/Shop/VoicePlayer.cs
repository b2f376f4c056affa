/*
 * Plays a voice line each time the item-get timeline starts playing, choosing the clip from the
 * item the current player was given most recently.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Data.Entity;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Solbevio.Presentation.Presenter;
using Presentation.Presenter;

namespace JalsaTia.Solbevio.Presentation.View.Shop
{
    [RequireComponent( typeof( AudioSource ) )]
    public class VoicePlayer : MonoBehaviour, IView
    {
        private AudioSource AudioSource { get; set; }

        private void    Start( )
        {
            // The AudioSource is cached before the subscription so the handler can use it.
            this.AudioSource = this.GetComponent<AudioSource>( );

            this.GetPresenter<ICommonPlayableDirectorPresenter>( ).GetItemGetPlayableDirector( ).OnBehaviourPlayAsObservable( )
                .Subscribe( _ =>
                {
                    int     ItemId  = this.GetPresenter<IPlayerItemPresenter>( ).GetCurrentPlayerLatestGivenItem( ).Id;
                    AudioClip   Clip    = this.GetPresenter( ).GetGetItemVoice( ItemId );

                    // PlayOneShot lets a new voice line overlap one that is still playing rather
                    // than cutting it off.
                    this.AudioSource.PlayOneShot( Clip );
                } )
                .AddTo( this );
        }
    }
}
