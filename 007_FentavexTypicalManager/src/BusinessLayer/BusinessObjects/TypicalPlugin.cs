/*
 * Links a typical to the plugin module setting that configures it. It also derives the preview
 * image path from the typical's file name. The setting is an association, so the setting lists the
 * typicals that use it. Copying copies the setting reference raw, then maps it to its counterpart
 * in the transfer.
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
    /// A typical drawn by a CAD plug-in, set up by its plug-in module setting.
    /// </summary>
    public abstract class TypicalPlugin : TypicalBase, ITypicalPlugin
    {
        [Persistent("PluginModuleSetting"), Association("PluginModuleSetting-TypicalPlugin")]
        private PluginModuleSetting fPluginModuleSetting;

        protected TypicalPlugin(Session session) : base(session) { }

        protected TypicalPlugin(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fPluginModuleSetting")]
        public PluginModuleSetting PluginModuleSetting { get => fPluginModuleSetting; internal set => SetPropertyValue(nameof(PluginModuleSetting), ref fPluginModuleSetting, value); }

        /// <summary>
        /// Swaps the extension to .png: a FileName of motor.dwg gives motor.png, and a name with no
        /// extension gets .png appended. A null FileName becomes an empty string, which yields an
        /// empty path.
        /// </summary>
        public override string TypicalImagePath => System.IO.Path.ChangeExtension(FileName ?? string.Empty, ".png");

        IPluginModuleSetting ITypicalPlugin.PluginModuleSetting => PluginModuleSetting;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TypicalPlugin)source;
            var to = (TypicalPlugin)copy;
            // Raw copy that still points at the source's setting until ResolveReferences runs.
            to.fPluginModuleSetting = from.fPluginModuleSetting;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Set through the property so the change is tracked; a null setting stays null.
            if (fPluginModuleSetting != null) PluginModuleSetting = transferInfo.LookUpItem(fPluginModuleSetting);
        }
    }
}
