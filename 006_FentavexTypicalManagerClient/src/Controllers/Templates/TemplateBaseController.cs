/*
 * Defines an abstract base for template controllers. It passes its view and two lazily created
 * dependencies straight to ModuleTemplateBaseController, and it turns off allowed values by
 * overriding HasAllowedValues to return false.
 */
using System;
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Controllers.Templates
{
    /// <summary>
    /// Holds no state of its own. Both constructors forward their arguments unchanged, one with a
    /// GuiView and one without, so the base constructor that runs depends only on whether the
    /// subclass supplies a view. Every derived template controller gets HasAllowedValues as false
    /// unless it overrides the property again, so any base-class logic that reads this flag sees
    /// false for templates.
    /// </summary>
    public abstract class TemplateBaseController : ModuleTemplateBaseController
    {
        #region constructors
        /// <summary>
        /// Initializes instance of <see cref="TemplateBaseController"/>
        /// </summary>
        /// <param name="view"></param>
        /// <param name="typicalVariableAttributeStatusController"></param>
        /// <param name="gridColumnHeaderRefreshExtender"></param>
        protected TemplateBaseController(GuiView view, 
                                       Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, 
                                       Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) 
            : base(view, typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
        }

        /// <summary>
        /// Initializes instance of <see cref="TemplateBaseController"/>
        /// </summary>
        /// <param name="typicalVariableAttributeStatusController"></param>
        /// <param name="gridColumnHeaderRefreshExtender"></param>
        protected TemplateBaseController(Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, 
                                       Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) 
            : base(typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
        }
        #endregion constructors
        #region properties

        /// <summary>
        /// <see cref="BaseListController.HasAllowedValues"/>
        /// </summary>
        protected override bool HasAllowedValues => false;
        #endregion properties
    }
}
