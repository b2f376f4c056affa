/*
 * Converts a pickup app entity back into app models by unwrapping its AppEntity and passing it to
 * an app model translator that the nested factory creates. The pickup wrapper adds nothing to the
 * result.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using System;
using ModelApp = JalsaTia.Top.Domain.Model;

namespace JalsaTia.Top.Domain.Translator
{

    public class PickupAppModelTranslator : IPickupAppModelTranslator
    {

        public class Factory : DefaultTranslatorFactory<PickupAppModelTranslator>
        {
            protected override void Initialize(PickupAppModelTranslator instance)
            {
                base.Initialize(instance);
                instance.AppTranslator = new AppModelTranslator.Factory().Create();
            }
        }

        private IAppModelTranslator AppTranslator { get; set; }

        public IObservable<ModelApp.IAppModel> TranslateAsObservable(IPickupAppEntity entity)
        {
            return AppTranslator.TranslateAsObservable(entity.AppEntity);
        }
    }
}
