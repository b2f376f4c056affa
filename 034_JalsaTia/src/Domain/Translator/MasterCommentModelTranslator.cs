/*
 * Builds a new MasterCommentModel from a master comment entity by copying its audio clip and
 * sprite references; no other state is added or changed.
 */
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Dalrevel.Data.Entity;
using UnityEngine;

namespace Domain.Translator
{
    public class MasterCommentModelTranslator : IModelTranslator<IMasterCommentEntity, IMasterCommentModel>
    {
        public IMasterCommentModel Translate (IMasterCommentEntity entity)
        {
            return new MasterCommentModel
            {
                Comment = entity.Comment,
                Image = entity.Image
            };
        }
    }
}
