/*
 * Shows the level plate on the reward stamp screen by setting its required Image sprite to the
 * presenter's plate level sprite once at Start.
 */
using JalsaTia.Torralia.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.ResultRewardStamp
{
  /// <summary>
  /// Plate level.
  /// </summary>
  [RequireComponent ( typeof ( Image ) )]
  public class PlateLevel : UIBehaviour, IView
  {
    #region MonoBehaviour

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start ()
    {
      base.Start ();
      Initialize ();
    }

    #endregion

    #region

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void Initialize ()
    {
      // No later call refreshes the sprite, so it keeps the value the presenter returns at Start.
      GetComponent< Image > ().sprite = this.GetPresenter().GetPlateLevelSprite ();
    }

    #endregion
  }
}
