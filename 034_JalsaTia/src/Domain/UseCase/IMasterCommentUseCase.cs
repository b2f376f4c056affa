/*
 * Provides the comment models, either as a full sequence or as one picked at random.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using Domain.Model;

namespace Domain.UseCase
{
    public interface IMasterCommentUseCase : IUseCase
    {
        IEnumerable<IMasterCommentModel> GetMasterCommentModelList();

        IMasterCommentModel GetMasterCommentModelRandomly();
    }
}
