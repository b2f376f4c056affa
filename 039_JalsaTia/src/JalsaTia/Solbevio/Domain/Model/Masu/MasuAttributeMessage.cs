/*
 * Holds a message string and its MessageCategory in public, mutable fields.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeMessage : IMasuAttribute
    {
        public string Message;
        public MessageCategory Category;

        /// <summary>
        /// The one-argument form sets Category to MessageCategory.Default, so new
        /// MasuAttributeMessage(s) equals new MasuAttributeMessage(s, MessageCategory.Default).
        /// </summary>
        public MasuAttributeMessage(string message)
        {
            Message = message;
            Category = MessageCategory.Default;
        }

        public MasuAttributeMessage(string message, MessageCategory category)
        {
            Message = message;
            Category = category;
        }
    }
}
