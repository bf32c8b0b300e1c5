/*
 * Callback delegate that receives a list of selected business objects.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal delegate void OnSelect(List<IFentavexBase> selectedObjects);
}
