/*
 * One trophy in the trophy book, fed by an injected model. Start copies the model's sprite and
 * voice clip onto the object, and each presenter page change shows it only if it is earned and
 * belongs on that page. A pointer-down plays the voice.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Brinenex.Presentation.View.BookTrophy
{
    public class Trophy : UIBehaviour, IButtonView, IInjectableView<ITrophyModel>
    {
        private ITrophyModel trophyModel;

        public void Inject(ITrophyModel model)
        {
            trophyModel = model;
        }

        protected override void Start()
        {
            // トロフィー画像を取得して設定
            GetComponent<Image>().sprite = trophyModel.Image;

            // アドバイスボイスを取得して設定
            GetComponent<UnityEngine.AudioSource>().clip = trophyModel.PraiseVoice;

            // ページ変更
            this.GetPresenter()
                .OnChangeAsObservable()
                .Subscribe(SetVisibility);

            this.OnPointerDownAsObservable().Subscribe(_ => { GetComponent<UnityEngine.AudioSource>().Play(); });
        }

        private void SetVisibility(int page)
        {
            gameObject.SetActive(HasTrophy() && InCurrentPage(page));
        }

        private bool HasTrophy()
        {
            // プレイ回数がトロフィーの条件を超えているか
            return this.GetPresenter().GetPlayCount() >= trophyModel.RequiredPlayCount;
        }

        private bool InCurrentPage(int page)
        {
            // トロフィーが現在の page で使用されるかどうか
            var n = trophyModel.RequiredPlayCount;
            // Trophies needing 50 plays or fewer go on page 1, and those needing more go on page
            // 2. For example, required 30 with 40 plays shows on page 1 and hides on page 2, while
            // required 60 with 40 plays hides on both.
            return (page == 1 && n <= 50) || (page == 2 && n > 50);
        }
    }
}
