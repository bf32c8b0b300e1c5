/*
 * Callback delegate that receives a single selected business object.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal delegate void OnSelectObject(IFentavexBase selectedObject);
}
