/*
 * Holds a project's panel: its I/O stations and attributes are aggregated under it, and the I/O
 * modules, instances and electrical modules point at it. Products lists the distinct products of
 * its electrical modules. Attributes are exposed with the panel as the top container and those
 * electrical modules as the containers beneath. Copy(name, description) builds a deep copy in
 * order (fields, then attributes, then each station with its units and their hardware products)
 * and finally adds it to the source's project.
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
    /// A panel (hardware location) of a project with its I/O stations and electrical modules.
    /// </summary>
    public class Panel : IoModuleBase, IPanel, ILinkedOwner, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Panel";
        internal const string TYPE_ID_STRING = "PANEL";

        [Persistent("Project"), Association("Project-Panel")]
        private Project fProject;

        public Panel(Session session) : base(session) { }

        public Panel(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// As a linked owner, the panel is identified by its global id rather than by a separate
        /// definition id.
        /// </summary>
        Guid ILinkedOwner.DefinitionId => GetGlobalId();

        [PersistentAlias("fProject")]
        public Project Project { get => fProject; internal set => SetPropertyValue(nameof(Project), ref fProject, value); }

        [Association("Panel-IoStation"), Aggregated]
        public XPCollection<IoStation> IoStations => GetCollection<IoStation>(nameof(IoStations));

        [Association("Panel-ModuleIo")]
        public XPCollection<ModuleIo> ModuleIos => GetCollection<ModuleIo>(nameof(ModuleIos));

        [Association("Panel-AttributeBase"), Aggregated]
        public XPCollection<AttributeBase> Attributes => GetCollection<AttributeBase>(nameof(Attributes));

        [Association("Panel-InstanceModuleIo")]
        public XPCollection<InstanceModuleIoDE> InstanceModuleIos => GetCollection<InstanceModuleIoDE>(nameof(InstanceModuleIos));

        public IEnumerable<ModuleElectrical> ElectricalModules => ModuleElectricals;

        /// <summary>The units of the panel's stations.</summary>
        public IEnumerable<IoUnitBase> IoUnitBases => IoStations.SelectMany(s => s.IoUnitBases);

        /// <summary>The panel's I/O overview (see IoOverViewRecord).</summary>
        public List<IoOverViewRecord> GetPanelIoRecords() => IoOverViewRecord.GetAll(this);
        /// <summary>
        /// Modules without a product are skipped, and a product used by several modules appears
        /// once. For example, three modules on products P, P and none give just P.
        /// </summary>
        public IEnumerable<Product> Products => ModuleElectricals.Select(m => m.Product).Where(p => p != null).Distinct();
        IEnumerable<IModuleElectrical> IPanel.ElectricalModules => ElectricalModules;
        IEnumerable<IProduct> IPanel.Products => Products;
        IEnumerable<IAttributeBase> IAttributeContainer.Attributes => Attributes;
        public IAttributeContainer TopAttributeContainer => this;
        /// <summary>
        /// A new list is built on every read, so adding to it does not change the panel.
        /// </summary>
        public IList<IAttributeContainer> BottomAttributeContainers => ElectricalModules.Cast<IAttributeContainer>().ToList();
        public void AddAttribute(IAttributeBase attribute) => Attributes.Add((AttributeBase)attribute);
        /// <summary>
        /// Stations or I/O modules alone make the panel in use; its attributes and electrical
        /// modules are not checked here.
        /// </summary>
        public override bool InUse => IoStations.Any() || ModuleIos.Any() || base.InUse;

        IProject IPanel.Project => Project;
        IEnumerable<IIoStation> IPanel.IoStations => IoStations;
        IEnumerable<IModuleIo> IPanel.ModuleIos => ModuleIos;

        /// <summary>A panel is removed from the project's panels as it is deleted.</summary>
        public string ValidateRemove() => ValidateDelete();

        public void Remove() => Delete();

        /// <summary>Copies this panel's fields into the given panel.</summary>
        public Panel Copy(Panel destination)
        {
            // The transfer session is disposed right after the fields are copied, and the
            // destination's project reference is still the source's.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, destination, info);
            return destination;
        }

        /// <summary>
        /// Adds to the project a copy of this panel under the given name and description, with copies of its
        /// attributes, I/O stations, units and their hardware products; the copied hardware products carry no tag.
        /// </summary>
        public Panel Copy(string name, string description)
        {
            // Only fields are transferred at this step; attributes, stations and units are copied
            // in the steps below.
            var copy = Copy(new Panel(Session));
            copy.Name = name;
            copy.Description = description;
            using (var info = new TransferSession(ToggleState.Copy, this))
                foreach (var attribute in Attributes.ToList())
                    copy.Attributes.Add(AttributeCopier.CopyAttribute(Session, attribute, info));
            foreach (var station in IoStations.ToList())
            {
                var stationCopy = (IoStation)station.Copy();
                CopyHardwareProduct(station, stationCopy);
                // Units are copied under their own station copy, so the tree keeps the source's
                // shape. Each copied station and unit gets a fresh copy of its hardware product.
                foreach (var unit in station.IoUnitBases.ToList())
                {
                    var unitCopy = (IoUnitBase)unit.Copy();
                    CopyHardwareProduct(unit, unitCopy);
                    stationCopy.IoUnitBases.Add(unitCopy);
                }
                copy.IoStations.Add(stationCopy);
            }
            // A panel with no project yields a copy that is attached to no project.
            Project?.Panels.Add(copy);
            return copy;
        }

        private void CopyHardwareProduct(IoModuleLibrary source, IoModuleLibrary copy)
        {
            // A source without a hardware product gives the copy none. Otherwise the product copy
            // is linked to the new station or unit by setting its IoModuleLibrary.
            if (source.HardwareProduct != null)
                ((HardwareProduct)source.HardwareProduct.Copy(new HardwareProduct(Session))).IoModuleLibrary = copy;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (Panel)source;
            var to = (Panel)copy;
            to.fProject = from.fProject;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProject != null) Project = transferInfo.LookUpItem(fProject);
        }
    }
}
