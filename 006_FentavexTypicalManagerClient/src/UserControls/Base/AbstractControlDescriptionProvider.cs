using System.ComponentModel;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    /// <summary>
    /// Type description provider of a control whose base (TAbstract) is abstract; at run time it describes the
    /// control as reflection does.
    /// </summary>
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        public AbstractControlDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }
    }
}
