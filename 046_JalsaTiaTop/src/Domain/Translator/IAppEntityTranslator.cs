/*
 * Turns an app model back into an app entity, delivering it through an observable.
 */
using CAFU.Core.Domain.Translator;
using System;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;

namespace JalsaTia.Top.Domain.Translator
{
    public interface IAppEntityTranslator : ITranslator
    {
        IObservable<IAppEntity> TranslateAsObservable(IAppModel model);
    }
}
