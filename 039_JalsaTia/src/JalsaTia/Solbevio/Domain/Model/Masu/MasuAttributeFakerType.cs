/*
 * Holds a FakerType that stays settable after construction; FakerTypeVoiceModel keys voice clips
 * by the same enum value.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeFakerType : IMasuAttribute
    {
        public MasuAttributeFakerType(FakerType fakerType)
        {
            FakerType = fakerType;
        }

        public FakerType FakerType { get; set; }
    }
}
