using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Asks to divide the selected project typicals in the given way; the result tells whether the
    /// division went ahead.
    /// </summary>
    internal delegate bool DivideTypicalsBy(List<IFentavexBase> selection, DivideSetting divideSetting);
}
