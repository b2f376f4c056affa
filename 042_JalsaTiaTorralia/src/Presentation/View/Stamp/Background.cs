/*
 * Sets the stamp screen background by putting the presenter's background sprite on the required
 * Image once at Start.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.Stamp
{
  /// <summary>
  /// Background.
  /// </summary>
  [RequireComponent ( typeof ( Image ) )]
  public class Background : UIBehaviour, IView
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

    #region Private

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void Initialize ()
    {
      // No later call updates the sprite, so it keeps the sprite returned at Start.
      GetComponent< Image > ().sprite = this.GetPresenter ().GetBackgroundSprite ();
    }

    #endregion
  }
}
