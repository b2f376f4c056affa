/*
 * Carries a rest count and a RestType; both properties have public setters, so they can change
 * after construction.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributeRest : IMasuAttribute
    {
        public MasuAttributeRest(int rest, RestType restType)
        {
            RestCount = rest;
            RestType = restType;
        }

        public int RestCount { get; set; }
        public RestType RestType { get; set; }
    }
}
