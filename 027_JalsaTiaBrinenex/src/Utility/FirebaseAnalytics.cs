/*
 * Adds this app's analytics event helpers on top of a generic analytics base class. Each overload
 * prepends one typed parameter, such as pack, word or game mode, to the caller's extras and passes
 * the array to a shorter overload, ending at a LogEventShow or LogEventTap that takes just the
 * scene, the item for taps, and one parameter array. Score and evaluation events instead build all
 * their parameters in one array. The pavilion name overrides a base property and is also exposed
 * publicly.
 */
using System.Linq;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Utility
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        #region Parameter Const
        /// <summary>
        /// Parameter names sent with events; the typed parameter classes below and the score,
        /// evaluation and seal count calls all use them.
        /// </summary>
        const string PARAMETER_NAME_PACK_TYPE = "pack_type";
        const string PARAMETER_NAME_WORD_TYPE = "word_type";
        const string PARAMETER_NAME_GAME_MODE = "game_mode";
        const string PARAMETER_NAME_INCORRECT = "incorrect";
        const string PARAMETER_NAME_COUNT = "count";

        /// <summary>
        /// Fixes the parameter name in a private constructor, so callers supply only the string
        /// value.
        /// </summary>
        protected class ParameterPackType : Parameter
        {
            ParameterPackType() : base(PARAMETER_NAME_PACK_TYPE) { }
            public ParameterPackType(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        protected class ParameterWordType : Parameter
        {
            ParameterWordType() : base(PARAMETER_NAME_WORD_TYPE) { }
            public ParameterWordType(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }

        protected class ParameterGameMode : Parameter
        {
            ParameterGameMode() : base(PARAMETER_NAME_GAME_MODE) { }
            public ParameterGameMode(string stringValue) : this()
            {
                StringValue = stringValue;
            }
        }
        #endregion

        /// <summary>
        /// Exposes the overridden PavilionName, which is protected, to outside callers.
        /// </summary>
        public string GetPavilionName()
        {
            return PavilionName;
        }

        public void LogEventShow<TSceneName>(TSceneName sceneName, PackType packType, params Parameter[] parameters)
        {
            // Pack type goes first, then the caller's extras in their given order.
            LogEventShow(
                sceneName,
                new Parameter[] { new ParameterPackType(packType.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        public void LogEventShow<TSceneName>(TSceneName sceneName, PackType packType, WordType wordType, params Parameter[] parameters)
        {
            // Word type is prepended here and pack type by the overload above, giving pack, word,
            // then extras.
            LogEventShow(
                sceneName,
                packType,
                new Parameter[] { new ParameterWordType(wordType.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        /// <summary>
        /// Traced: scene, Fruits, Apple, Game plus one extra logs pack_type Fruits, word_type
        /// Apple, game_mode Game, then the extra.
        /// </summary>
        public void LogEventShow<TSceneName>(TSceneName sceneName, PackType packType, WordType wordType, GameMode gameMode, params Parameter[] parameters)
        {
            LogEventShow(
                sceneName,
                packType,
                wordType,
                new Parameter[] { new ParameterGameMode(gameMode.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        /// <summary>
        /// The seal count is sent as a long under the count name, with no pack or word parameters.
        /// </summary>
        public void LogEventShow<TSceneName>(TSceneName sceneName, int sealCount)
        {
            LogEventShow(
                sceneName,
                new Parameter[]
                {
                    new Parameter(PARAMETER_NAME_COUNT, (long)sealCount)
                });
        }

        /// <summary>
        /// Tap events chain the same way as show events, with the tapped item name passed through
        /// unchanged.
        /// </summary>
        public void LogEventTap<TSceneName>(TSceneName sceneName, string item, GameMode gameMode, params Parameter[] parameters)
        {
            LogEventTap(
                sceneName,
                item,
                new Parameter[] { new ParameterGameMode(gameMode.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        public void LogEventTap<TSceneName>(TSceneName sceneName, string item, PackType packType, params Parameter[] parameters)
        {
            LogEventTap(
                sceneName,
                item,
                new Parameter[] { new ParameterPackType(packType.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        public void LogEventTap<TSceneName>(TSceneName sceneName, string item, PackType packType, WordType wordType, params Parameter[] parameters)
        {
            LogEventTap(
                sceneName,
                item,
                packType,
                new Parameter[] { new ParameterWordType(wordType.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        /// <summary>
        /// Game mode is prepended first, then word and pack by the shorter overloads, so parameters
        /// end as pack, word, game mode, extras.
        /// </summary>
        public void LogEventTap<TSceneName>(TSceneName sceneName, string item, PackType packType, WordType wordType, GameMode gameMode, params Parameter[] parameters)
        {
            LogEventTap(
                sceneName,
                item,
                packType,
                wordType,
                new Parameter[] { new ParameterGameMode(gameMode.ToString()) }
                .Concat(parameters)
                .ToArray());
        }

        /// <summary>
        /// Score travels as its own long value; pack and word go as strings and the incorrect count
        /// as a long.
        /// </summary>
        public void LogEventScore<TSceneName>(TSceneName sceneName, PackType packType, WordType wordType, int score, int incorrectCount)
        {
            LogEventScore(
                sceneName,
                (long)score,
                new Parameter[] {
                    new Parameter(PARAMETER_NAME_PACK_TYPE, packType.ToString()),
                    new Parameter(PARAMETER_NAME_WORD_TYPE, wordType.ToString()),
                    new Parameter(PARAMETER_NAME_INCORRECT, (long)incorrectCount),
                });
        }

        /// <summary>
        /// Same as the score event, but with an evaluation value and no incorrect count.
        /// </summary>
        public void LogEventEvaluation<TSceneName>(TSceneName sceneName, PackType packType, WordType wordType, int evaluation)
        {
            LogEventEvaluation(
                sceneName,
                (long)evaluation,
                new Parameter[] {
                    new Parameter(PARAMETER_NAME_PACK_TYPE, packType.ToString()),
                    new Parameter(PARAMETER_NAME_WORD_TYPE, wordType.ToString()),
                });
        }

        /// <summary>
        /// Overrides the base class's pavilion name with a fixed string; GetPavilionName returns
        /// this same value.
        /// </summary>
        protected override string PavilionName => "brinenex";
    }
}
