/*
 * Turns an app model into a stream of pickup app entities. It runs the model through the app
 * entity translator created by the nested factory and wraps each emitted entity in a new
 * PickupAppEntity.
 */
using CAFU.Core.Domain.Translator;
using Domain.Model;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Data.Entity.LocalCache;
using JalsaTia.Top.Domain.Model;
using System;
using UniRx;
using ModelApp = JalsaTia.Top.Domain.Model;
using EntityApp = JalsaTia.Top.Data.Entity;


namespace JalsaTia.Top.Domain.Translator
{

    public class PickupAppEntityTranslator : IPickupAppEntityTranslator
    {

        public class Factory : DefaultTranslatorFactory<PickupAppEntityTranslator>
        {
            protected override void Initialize(PickupAppEntityTranslator instance)
            {
                base.Initialize(instance);
                instance.AppTranslator = new AppEntityTranslator.Factory().Create();
            }
        }

        private IAppEntityTranslator AppTranslator { get; set; }

        public IObservable<IPickupAppEntity> TranslateAsObservable(ModelApp.IAppModel model)
        {
            // Emits one pickup entity for each app entity; if the inner stream emits nothing, no
            // pickup entity is produced.
            return AppTranslator.TranslateAsObservable(model).Select(x => new PickupAppEntity() { AppEntity = x });
        }


    }
}
