/*
 * Builds a ToppingModel from a topping type and its image entity, copying the sprites and voice
 * and working out which ToppingPosition values the topping may occupy.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Translator;
using JalsaTia.Velnedex.Data.Entity;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Model;
using UniRx;

namespace JalsaTia.Velnedex.Domain.Translator
{
    public class ToppingTranslator : IModelTranslator<ToppingType, IToppingImageEntity, IToppingModel>
    {
        public class Factory : DefaultTranslatorFactory<ToppingTranslator>
        {
        }

        public IToppingModel Translate(ToppingType type, IToppingImageEntity entity)
        {
            IToppingModel model = new ToppingModel();
            model.Type = type;
            model.IconSprite = entity.IconSprite;
            model.Sprite = entity.Sprite;
            model.Voice = entity.Voice;

            model.AvailablePositionList = new List<ToppingPosition>();
            // Seaweed gets only U; every other type gets every ToppingPosition except the one
            // named Seaweed.
            if (model.Type == ToppingType.Seaweed)
            {
                model.AvailablePositionList.Add(ToppingPosition.U);
            }
            else
            {
                // Enum.GetValues returns the members in ascending numeric order, so the list
                // follows the enum's values and picks up new members without edits here.
                foreach (ToppingPosition x in Enum.GetValues(typeof(ToppingPosition)))
                {
                    if (x == ToppingPosition.Seaweed)
                    {
                        continue;
                    }

                    model.AvailablePositionList.Add(x);
                }
            }
            
            return model;
        }
    }
}
