/*
 * A station unit that is copied and derived like the other units but holds no channels of its own.
 * Its AssignAddresses does nothing, so a CPU walking past it leaves the address map's cursor where
 * it was. It names no configuration properties, and a derived utility always registers as changed.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class IoUnitUtility : IoUnitBase, IIoUnitUtility
    {
        public const string TYPE_DISPLAY_STRING = "I/O unit utility";
        internal const string  TYPE_ID_STRING = "IOUNITUTIL";

        internal IoUnitUtility(Session session) : base(session) { }

        internal IoUnitUtility(Session session, IoUnitUtility source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        


        public override ICopyable Copy() => Copy(new IoUnitUtility(Session));

        protected override void TransferFields(FentavexBase source, FentavexBase destination, ITransferInfo info)
        {
            var getSource = ArgumentGuard.CastAs<IoUnitUtility>(source, false);
            var setDestination = ArgumentGuard.CastAs<IoUnitUtility>(destination, false);
            base.TransferFields(getSource, setDestination, info);
        }

        /// <summary>
        /// A utility holds no channels, so it takes no addresses and leaves the map unchanged.
        /// </summary>
        public override void AssignAddresses(IoAddressMap ioAddresser)
        {
        }

        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            // The derived copy is not a root, keeps this unit's DefinitionId and has no library.
            var result = new IoUnitUtility(Session, this, transferInfo);
            result.IsRoot = false;
            result.Library = null;
            result.Designate(DefinitionId);
            return result;
        }

        /// <summary>
        /// An empty list: no property of a utility is named for configuration-change checks.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string>();

        /// <inheritdoc />
        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            // A derived utility reports a change every time, while a root utility reports one only
            // when it is changed or deleted.
            if (!IsRoot)
                return configurationChangeRegisterService.AlwaysChanged();
            
            return configurationChangeRegisterService.WhenChangedOrDeleted(this);
            
        }
    }
}
