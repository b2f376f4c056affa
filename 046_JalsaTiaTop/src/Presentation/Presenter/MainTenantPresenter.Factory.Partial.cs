/*
 * Builds a MainTenantPresenter by assigning its routing and tenant use cases from their own
 * factories, after the base factory setup. Being nested in the presenter lets this factory assign
 * the presenter's private setters.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Top.Domain.UseCase;

namespace JalsaTia.Top.Presentation.Presenter
{
    /// <summary>
    /// MainTenantPresenter
    /// </summary>
    public partial class MainTenantPresenter
    {
        /// <summary>
        /// Factory
        /// </summary>
        public class Factory : DefaultPresenterFactory<MainTenantPresenter>
        {
            /// <summary>
			/// Constructor
			/// </summary>
            public Factory()
            {
                //NOP
            }

            /// <summary>
			/// Initialize
			/// </summary>
			/// <param name="instance">MainTenantPresenter</param>
            protected override void Initialize(MainTenantPresenter instance)
            {
                // The base setup runs before the use cases are assigned.
                base.Initialize(instance);
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // OnTapButtonInquiry's link callback calls TenantUseCase, so the presenter must
                // come from this factory.
                instance.TenantUseCase = new TenantUseCase.Factory().Create();
            }
        }
    }
}
