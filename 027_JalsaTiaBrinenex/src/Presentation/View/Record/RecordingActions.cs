/*
 * Lowers the serialized buttons by 80 units each time the presenter switches to Book mode; other
 * modes leave them where they are.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Domain.Enumerates;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Brinenex.Presentation.View.Record {
	public class RecordingActions : UIBehaviour, IButtonView {
		[SerializeField] List<GameObject> buttons;
		List<GameObject> Buttons => buttons;

        protected override void Start() {
            this.GetPresenter().OnChangeGameModeAsObservable()
                .Where(gameMode => gameMode == GameMode.Book)
                .Subscribe(_ => {
                    this.MoveDownBottons();
                })
                .AddTo(this);
        }

        void MoveDownBottons() {
            foreach (var button in Buttons) {
                var temp = button.transform.localPosition;
                // Shifts local y by -80, so 120 becomes 40. Repeated Book emissions keep stacking,
                // so two of them move a button 160 down.
                temp.y = temp.y + -80f;
                button.transform.localPosition = temp;
            }
        }
    }
}
