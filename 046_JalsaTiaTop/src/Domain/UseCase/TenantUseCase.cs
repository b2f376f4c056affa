/*
 * Opens a fixed external web page through Unity's Application.OpenURL whenever OpenOfferToTenant
 * is called; instances come from the nested Factory.
 */
using CAFU.Core.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Top.Domain.UseCase
{
    public class TenantUseCase : ITenantUseCase
    {
        private const string URLOfferToTenant = "https://biz.zennovik.co.jp/";

        public void OpenOfferToTenant()
        {
            UnityEngine.Application.OpenURL(URLOfferToTenant);
        }

        public class Factory : DefaultUseCaseFactory<TenantUseCase>
        {
        }
    }
}
