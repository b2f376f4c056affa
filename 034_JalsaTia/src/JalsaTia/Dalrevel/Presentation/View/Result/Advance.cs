/*
 * Result-screen element that hides itself at start when the presenter's current point is at or
 * above Constants.MaxPoint.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Application;
using UnityEngine;
using UnityEngine.EventSystems;


namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    /// <summary>
    /// [instance] advance
    /// <summary>
    public class Advance : UIBehaviour,IButtonView
    {
        #region Unity Event Functions
        protected override void Start()
        {
            // The check runs once in Start, so later point changes neither show nor hide it again.
            if ( this.GetPresenter().GetCurrentPoint() >= Constants.MaxPoint )
            {
                gameObject.SetActive ( false );
            }
        }
        #endregion

    }
}
