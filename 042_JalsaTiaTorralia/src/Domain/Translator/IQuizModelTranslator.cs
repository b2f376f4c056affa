/*
 * Fixes the two-input model translator to build an IQuizModel from a QuizEntity and a
 * NumberVoicePairEntity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;

namespace JalsaTia.Torralia.Domain.Translator
{
    public interface IQuizModelTranslator : IModelTranslator<QuizEntity, NumberVoicePairEntity, IQuizModel>
    {
    }
}
