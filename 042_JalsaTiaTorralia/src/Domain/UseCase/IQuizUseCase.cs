/*
 * Quiz contract exposing a read-only difficulty level; each quiz it returns carries its own
 * minimum and maximum difficulty.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Domain.Model;
using JalsaTia.Torralia.Application.Enumerate;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IQuizUseCase : IUseCase
    {
        int DifficultyLevel { get; }
        /// <summary>
        /// Generates a new quiz.
        /// </summary>
        IQuizModel GetNewQuiz();
    }
}
