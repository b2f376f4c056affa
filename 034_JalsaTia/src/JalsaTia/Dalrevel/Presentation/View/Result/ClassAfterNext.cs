/*
 * Result-screen element that, at start, places the next-next rank's signboard under itself when
 * the presenter reports that rank mode.
 */
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;


namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    /// <summary>
    /// [instance] class_after_next
    /// <summary>
    public class ClassAfterNext : UIBehaviour,IButtonView
    {
        #region Unity Event Functions
        protected override void Start()
        {
            // 次の次のランクが解放されている場合にインスタンス化
            if ( this.GetPresenter().HasNextNextRankMode() )
            {
                // Instantiate with this transform as parent makes the signboard a child of this
                // object.
                Instantiate ( this.GetPresenter().GetNextNextRankModel().Signboard  , gameObject.transform );
            }
        }
        #endregion

    }
}
