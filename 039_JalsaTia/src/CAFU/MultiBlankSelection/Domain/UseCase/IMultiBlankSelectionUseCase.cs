#region Namespace
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
#endregion

namespace CAFU.MultiBlankSelection.Domain.UseCase
{
    /// <summary>
    /// 複数ブランクに対する選択ユースケース
    /// </summary>
    public interface IMultiBlankSelectionUseCase : IUseCase
    {
        /// <summary>
        /// ブランクと選択肢を対応させる
        /// </summary>
        void SetUp(IList<int> blankIds, IList<int> selectionIds);

        /// <summary>
        /// 選択できるブランクを更新する
        /// </summary>
        void SetSelectable(IList<int> selectableBlankIds);

        /// <summary>
        /// ブランクに選択肢を選択する
        /// </summary>
        void Select(int blankId, int selecitonId);

        /// <summary>
        /// ブランクの選択肢の選択を解除する
        /// </summary>
        void Deselect(int blankId);

        /// <summary>
        /// ブランクIDと選択肢IDの対応マップのストリーム
        /// </summary>
        IObservable<IDictionary<int, int>> BlankMapAsObservable { get; }

        /// <summary>
        /// ブランクIDと選択可能状態の対応マップのストリーム
        /// </summary>
        IObservable<IDictionary<int, bool>> SelectableMapAsObservable { get; }

        /// <summary>
        /// 指定した数以上の選択肢が選択済みになったかのストリーム
        /// </summary>
        IObservable<bool> GetSelectionFilledAsObservable(int threshouldCount);

        /// <summary>
        /// 全ての選択肢が選択されたかどうかのストリーム
        /// </summary>
        IObservable<bool> IsAllSelectionFilledAsObservable { get; }

        /// <summary>
        /// Fills at random the blanks that still have no choice; the result can be read from
        /// BlankMapAsObservable.
        /// </summary>
        void SelectRemainsRandomly();

        /// <summary>
        /// Resets the selection state; SetUp pairs blank ids with choice ids, so it is the step
        /// that starts a new selection.
        /// </summary>
        void Clear();
    }
}
