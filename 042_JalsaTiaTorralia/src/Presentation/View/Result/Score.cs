/*
 * Displays the result score: at Start the presenter's GetScore value is turned into a string with
 * ToString and written into the required TextMeshProUGUI.
 */
using CAFU.Core.Presentation.View;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Torralia.Presentation.View.Result
{
  /// <summary>
  /// Score.
  /// </summary>
  [RequireComponent ( typeof ( TextMeshProUGUI ) )]
  public class Score : UIBehaviour, IView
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
      // Written only once at Start; later changes to the score do not update this text.
      GetComponent< TextMeshProUGUI >().text = this.GetPresenter ().GetScore ().ToString ();
    }

    #endregion
  }
}
