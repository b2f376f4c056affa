/*
 * Activates one background from the serialized list, the one at the index that
 * StampPresenter.GetBGIndex returns. The other entries are left in their scene state.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Soltadex.Presentation.View.Stamp
{
    public class Backgrounds : MonoBehaviour, IView
    {
        [SerializeField] private List<GameObject> _bgGameObjects;

        private void Start()
        {
            var index = this.GetPresenter<StampPresenter>().GetBGIndex();
            _bgGameObjects[index].SetActive(true);
        }
    }
}
