using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The elements an I/O address of an I/O format is made of.
    /// </summary>
    public class IoFormatConfig : FentavexOid, IIoFormatConfig
    {
        internal const string TYPE_DISPLAY_STRING = "I/O format configuration";
        internal const string TYPE_ID_STRING = "IOFMTCONF";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Enabled")]
        private bool fEnabled;
        [Persistent("IoFormat"), Association("IoFormat-IoFormatConfig")]
        private IoFormat fIoFormat;

        public IoFormatConfig(Session session) : base(session) { }

        public IoFormatConfig(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fIoFormat")]
        public IoFormat IoFormat { get => fIoFormat; internal set => SetPropertyValue(nameof(IoFormat), ref fIoFormat, value); }

        [Association("IoFormatConfig-IoFormatConfigElement"), Aggregated]
        public XPCollection<IoFormatConfigElement> IoFormatConfigElements => GetCollection<IoFormatConfigElement>(nameof(IoFormatConfigElements));

        public Guid OwnerDefinitionId => IoFormat?.GlobalId ?? Guid.Empty;

        IIoFormat IIoFormatConfig.IoFormat => IoFormat;
        IEnumerable<IIoFormatConfigElement> IIoFormatConfig.IoFormatConfigElements => IoFormatConfigElements;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoFormatConfig)source;
            var to = (IoFormatConfig)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fEnabled = from.fEnabled;
            to.fIoFormat = from.fIoFormat;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fIoFormat != null) IoFormat = transferInfo.LookUpItem(fIoFormat);
        }
    }
}
