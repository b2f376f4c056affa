/*
 * Turns a Word pair into a WordModel, with the key becoming Type and the value becoming Sprite.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Model;

namespace JalsaTia.Brinenex.Domain.Translator {
    public class WordTranslator : IModelTranslator<Word, IWordModel> {
        public IWordModel Translate( Word Word ) {
            return new WordModel( Word.Key, Word.Value );
        }
    }
}
