/*
 * Fills this area at start with one Trophy child view per model from the presenter's list, passing
 * the serialized prefab and that model to AddChildView.
 */
using JalsaTia.Common.Button.Presentation.View;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.BookTrophy
{
    public class TrophyArea : UIBehaviour, IButtonView
    {
        [SerializeField] private GameObject torophyPrefab;

        private GameObject TorophyPrefab => torophyPrefab;

        protected override void Start()
        {
            // トロフィーモデルのリストを取得
            var models = this.GetPresenter().GetTrophyModelList();
            foreach (var troModel in models)
            {
                this.transform.AddChildView<Trophy, ITrophyModel>(TorophyPrefab, troModel);
            }
        }
    }
}
