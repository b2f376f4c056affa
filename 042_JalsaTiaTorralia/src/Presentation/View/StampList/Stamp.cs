/*
 * Displays one stamp slot; its serialized index picks the sprite and decides visibility from the
 * presenter's stamp count.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torralia.Presentation.View.StampList
{
  [RequireComponent(typeof(Image))]
  public class Stamp : UIBehaviour, IView
  {
    /// <summary>順番</summary>
    [SerializeField]
    private int index = default;

    /// <summary>順番</summary>
    private int Index => index;

    protected override void Start()
    {
      base.Start();

      Initialize();
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Initialize()
    {
      Image image = this.GetComponent<Image>();

      // The slot is shown only when Index is below the count: with 3 stamps, indices 0 to 2 are
      // visible and index 3 is hidden; with 0 stamps every slot is hidden.
      image.enabled = Index <= this.GetPresenter().GetStampCount()-1;
      image.sprite = this.GetPresenter().GetStampSprite(Index);
    }
  }
}
