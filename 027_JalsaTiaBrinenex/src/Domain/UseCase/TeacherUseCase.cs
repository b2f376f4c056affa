/*
 * Judges answers. Callers push a chosen balloon into AnswerSubject, and the subscription made in
 * the factory sends it to Judge. Judge compares the balloon's word type with SelectedWordModel's
 * type and emits the balloon on CorrectSubject or IncorrectSubject.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.UseCase
{
    public class TeacherUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<TeacherUseCase>
        {
            protected override void Initialize(TeacherUseCase instance)
            {
                base.Initialize(instance);

                instance.AnswerSubject = new Subject<IBalloonModel>();
                instance.CorrectSubject = new Subject<IBalloonModel>();
                instance.IncorrectSubject = new Subject<IBalloonModel>();
                // Only this subscription links answers to Judge, so assigning a new AnswerSubject
                // through its public setter means answers no longer get judged.
                instance.AnswerSubject.Subscribe(x => instance.Judge(x));
            }
        }

        public IWordModel SelectedWordModel { get; set; }
        public Subject<IBalloonModel> AnswerSubject { get; set; }
        public Subject<IBalloonModel> CorrectSubject { get; set; }
        public Subject<IBalloonModel> IncorrectSubject { get; set; }

        private void Judge(IBalloonModel balloonModel)
        {
            // SelectedWordModel must be set before any answer is pushed, because its Type is read
            // here.
            if (SelectedWordModel.Type == balloonModel.WordModel.Type)
            {
                CorrectSubject.OnNext(balloonModel);
            }
            else
            {
                IncorrectSubject.OnNext(balloonModel);
            }
        }
    }
}
