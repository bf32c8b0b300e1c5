/*
 * Adds to a plugin typical the text file that software modules use and the name of its encoding,
 * both stored as strings. Only the encoding can be set from outside the assembly; the text file is
 * set within it. Copying copies both strings after the base fields. There are no references to
 * map.
 */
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
    /// A software typical: a text file software modules select.
    /// </summary>
    public abstract class TypicalSoftware : TypicalPlugin, ITypicalSoftware
    {
        [Persistent("TypicalTextFile")]
        private string fTypicalTextFile;
        /// <summary>
        /// The encoding is kept as a name rather than a System.Text.Encoding, and nothing here
        /// checks that the name is valid.
        /// </summary>
        [Persistent("Encoding")]
        private string fEncoding;

        protected TypicalSoftware(Session session) : base(session) { }

        protected TypicalSoftware(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        /// <summary>
        /// Internal setter: code outside the assembly can read the text file path but cannot
        /// replace it.
        /// </summary>
        [PersistentAlias("fTypicalTextFile")]
        public string TypicalTextFile { get => fTypicalTextFile; internal set => SetPropertyValue(nameof(TypicalTextFile), ref fTypicalTextFile, value); }

        [PersistentAlias("fEncoding")]
        public string Encoding { get => fEncoding; set => SetPropertyValue(nameof(Encoding), ref fEncoding, value); }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TypicalSoftware)source;
            var to = (TypicalSoftware)copy;
            to.fTypicalTextFile = from.fTypicalTextFile;
            to.fEncoding = from.fEncoding;
        }
    }
}
