/*
 * Defines the document typical, a concrete typical that adds only its display text and type
 * identifier. It uses its own file as the preview.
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
    /// A document typical: a text document that document modules select.
    /// </summary>
    public class TypicalDocument : TypicalBase, ITypicalDocument
    {
        internal const string TYPE_DISPLAY_STRING = "Typical document";
        internal const string TYPE_ID_STRING = "TYPDOC";

        public TypicalDocument(Session session) : base(session) { }

        public TypicalDocument(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// The file itself serves as the image path, unlike plugin typicals, which swap the
        /// extension to .png; a null FileName gives null.
        /// </summary>
        public override string TypicalImagePath => FileName;
    }
}
