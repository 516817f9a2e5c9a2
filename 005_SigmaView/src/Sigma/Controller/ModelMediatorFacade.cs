using Sigma.Model.Mediator;

namespace Sigma.Controller
{
    /// <summary>
    /// The model parts of the unit (ABaseModelMediatorFacade) and the autotest restrictions,
    /// which MainForm sets once the screens exist.
    /// </summary>
    public class ModelMediatorFacade : ABaseModelMediatorFacade
    {
        public AutotestRestrictionsV1 AutotestRestrictions { get; set; }
    }
}
