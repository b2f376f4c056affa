/*
 * Creates one copy of starPrefab under this transform for each star the presenter reports. For
 * example, 4 stars gives four instances, and 0 gives none.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.WrapResult
{
    public class ResultStarsContainer : MonoBehaviour, IView
    {
        [SerializeField] private GameObject starPrefab = null;

        public GameObject StarPrefab => starPrefab;

        private void Start()
        {
            // 星の数だけ星を生成する
            for (var i = 0; i < this.GetPresenter().GetStarNum(); i++) {
                Instantiate(starPrefab, this.transform);
            }
        }
    }
}
