/*
 * Once at start, shows the dish sprite for the inspector-set index and resizes the image to the
 * sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Galrodex.Presentation.View.Wrap {
  public class RemainDish : MonoBehaviour, IView {

    [SerializeField]
    int index;

    int Index => index;

    void Start() {
      Image image = GetComponent<Image>();
      image.sprite = this.GetPresenter().GetDishModel( Index ).Sprite;
      image.SetNativeSize();
    }
  }
}
