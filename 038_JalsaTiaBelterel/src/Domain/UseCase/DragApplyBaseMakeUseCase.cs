/*
 * Tracks whether the BB cream is over the right eye, the left eye or neither, and relays drag
 * start and drag end as Unit streams. InsideEyes and OutsideEyes each set the flag for one side,
 * GetIsInsideEyes combines the two flags, and OnEndDrag can clear both before it notifies
 * subscribers. The subjects exist only after the nested Factory assigns them.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;

namespace JalsaTia.Belterel.Domain.UseCase {
    /// <summary>
    /// BBクリーム（キラキラ目線）のユースケースクラス
    /// </summary>
    public class DragApplyBaseMakeUseCase : IDragApplyBaseMakeUseCase {

        // BBクリームドラッグ開始時
        private ISubject<Unit> OnBeginDragSubject { get; set; }

        // BBクリームドラッグ終わり
        private ISubject<Unit> OnEndDragSubject { get; set; }

        // 目にBBクリームを置いたかどうか
        private bool IsInsideEyesRight { get; set; }
        /// <summary>
        /// Each eye has its own flag, so leaving one eye does not clear the other.
        /// </summary>
        private bool IsInsideEyesLeft { get; set; }

        public void InsideEyes(DirectionType directionType) {

            // Only Right and Left are handled, and any other DirectionType leaves both flags
            // unchanged.
            switch(directionType)
            {
                case DirectionType.Right:
                    IsInsideEyesRight = true;
                    break;
                case DirectionType.Left:
                    IsInsideEyesLeft = true;
                    break;
            }
        }

        public void OutsideEyes(DirectionType directionType) {
            switch (directionType) {
                case DirectionType.Right:
                    IsInsideEyesRight = false;
                    break;
                case DirectionType.Left:
                    IsInsideEyesLeft = false;
                    break;
            }
        }

        public void OnBeginDrag() {
            OnBeginDragSubject.OnNext(Unit.Default);
        }

        public void OnEndDrag(bool initializeInsideEyes) {
            // Both flags are cleared before the end event fires, so when initializeInsideEyes is
            // true, subscribers that call GetIsInsideEyes in their end handler already see false.
            if(initializeInsideEyes) {
                IsInsideEyesRight = false;
                IsInsideEyesLeft = false;
            }
            OnEndDragSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// 目にBBクリームを置いたかどうか
        /// </summary>
        /// <returns>片方の目でも置いたらtrue</returns>
        public bool GetIsInsideEyes() {
            // For example, with the right eye inside and the left eye outside, this still returns
            // true.
            return IsInsideEyesRight || IsInsideEyesLeft;
        }

        /// <summary>
        /// BBクリームドラッグ開始を監視
        /// </summary>
        /// <returns>Observable</returns>
        public IObservable<Unit> OnBeginDragAsObservable() {
            // AsObservable hides the subject, so subscribers can listen but cannot push values.
            return OnBeginDragSubject.AsObservable();
        }

        /// <summary>
        /// BBクリームドラッグ終わりを監視
        /// </summary>
        /// <returns>Observable</returns>
        public IObservable<Unit> OnEndDragAsObservable() {
            return OnEndDragSubject.AsObservable();
        }


        private void Initialize() {
        }

        public class Factory : DefaultUseCaseFactory<DragApplyBaseMakeUseCase> {

            protected override void Initialize(DragApplyBaseMakeUseCase instance) {
                base.Initialize(instance);
                instance.OnBeginDragSubject = new Subject<Unit>();
                instance.OnEndDragSubject = new Subject<Unit>();
                instance.Initialize();
            }
        }

    }
}
