/*
 * Gives the concrete template kinds one abstract base between ModuleBase and ITemplateBase; it
 * adds no state, and each constructor only forwards to ModuleBase.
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
    /// A template: a module of a location that typicals are placed on.
    /// </summary>
    public abstract class TemplateBase : ModuleBase, ITemplateBase
    {
        /// <summary>
        /// XPO needs this session-only constructor to load a stored template and to create a new
        /// one.
        /// </summary>
        protected TemplateBase(Session session) : base(session) { }

        /// <summary>
        /// Subclass transfer constructors chain here, so a copy built from a source goes through
        /// ModuleBase with the same transfer info.
        /// </summary>
        protected TemplateBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
    }
}
