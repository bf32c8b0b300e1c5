/*
 * Adds an extension that views a fentavex base object as an XPO session provider, giving null when
 * the object does not implement one.
 */
using DevExpress.Xpo.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class FentavexBaseExtensions
    {
        public static ISessionProvider AsSessionProvider(this IFentavexBase fentavexBase)
        {
            return fentavexBase as ISessionProvider;
        }
    }
}
