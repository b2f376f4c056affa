/*
 * Holds one parameterless action, so callers get no result or stream back.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using CAFU.Core.Domain.UseCase;

    /// <summary>
    /// テナント募集ページの表示、遷移を行うUseCaseクラス
    /// </summary>
    public interface ITenantUseCase : IUseCase
    {
        void OpenOfferToTenant();
    }
}
