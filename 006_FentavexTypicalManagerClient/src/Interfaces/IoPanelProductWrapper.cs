/*
 * Wraps an I/O panel product DTO as a presentation tree node, and callers fill its Children list
 * to build the hierarchy. Most members forward to the DTO, and the panel name and panel id can be
 * set, which writes into it. The presentation type decides the node's name, structure id and
 * sequence number. Those members throw for any type other than main product, parent product or
 * module. Each wrapper gets a new random identifier when it is built, so two wrappers over the
 * same DTO have different ids.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal class IoPanelProductWrapper : IDtoDataSource, IIoPanelProductWrapper, ILinked, ISequenceNumber
    {
        /// <summary>
        /// Starts empty, and nothing in this class adds to it.
        /// </summary>
        public List<IoPanelProductWrapper> Children { get; } = new List<IoPanelProductWrapper>();

        public IoPanelProductWrapper(IoPanelProductDto dto)
        {
            Dto = dto;
            // Generated per wrapper rather than taken from the DTO, so rebuilding a wrapper gives
            // a new id.
            IoPanelProductDtoId = System.Guid.NewGuid();
        }
        private IoPanelProductDto Dto { get; }
        public string Name => GetName();
        public Guid IoPanelProductDtoId { get; }
        public GuiPresentationType GuiPresentationType => Dto.GuiPresentationType;
        public int? ProductStructureBaseOid => Dto.ProductStructureBaseOid;
        public int? ParentProjectProductOid => Dto.ParentProjectProductOid;
        public System.Guid? StructureGlobalId => Dto.StructureGlobalId;
        public System.Guid InstanceProductGlobalId => Dto.InstanceProductGlobalId;
        public string StructureId => GetStructureId();
        public string StructureCode => Dto.StructureCode;
        public string PanelName
        {
            get => Dto.PanelName;
            set => Dto.PanelName = value;
        }
        public int? PanelId
        {
            get => Dto.PanelOid;
            set => Dto.PanelOid = value;
        }
        public string TagId => Dto.TagId;
        public string TagCodeDescription => Dto.TagCodeDescription;
        public string TagCodeDescriptionExtra => Dto.TagCodeDescriptionExtra;
        public string ProductId => Dto.ProductId;
        public string ProductNameTranslated => Dto.ProductNameTranslated;
        public string ProductNameExtra => Dto.ProductNameExtra;
        public string Description => Dto.Description;
        public System.Guid? ModuleGlobalId => Dto.ModuleGlobalId;
        public System.Guid? InstanceModuleGlobalId => Dto.InstanceModuleGlobalId;
        public string IoTypeName => Dto.IoTypeName;
        public string IoSignalTypeName => Dto.IoSignalTypeName;
        public string ModuleName => Dto.ModuleName;
        public string ModuleFunction => Dto.ModuleFunction;
        public string IoSymbolicName => Dto.IoSymbolicName;

        /// <summary>
        /// Builds a new list on every access, so adding to the result does not change Children.
        /// </summary>
        public List<IIoPanelProductWrapper> IChildren => Children.ConvertAll(s => (IIoPanelProductWrapper)s);

        public override string ToString()
        {
            return Dto.ToString();
        }

        /// <summary>
        /// Main and parent products use the product sequence number, and modules use the module
        /// sequence number. Any other type throws a TechnicalException.
        /// </summary>
        public int SequenceNumber
        {
            get
            {
                if (GuiPresentationType == GuiPresentationType.MainProduct || GuiPresentationType == GuiPresentationType.ParentProduct)
                {
                    return Dto.ProductSequenceNumber;
                }
                if (GuiPresentationType == GuiPresentationType.Module)
                {
                    return Dto.ModuleSequenceNumber;
                }
                throw new TechnicalException("Not supported GuiPresentationType");
            }
        }

        /// <summary>
        /// A missing structure global id maps to Guid.Empty rather than null.
        /// </summary>
        public Guid OwnerDefinitionId => Dto.StructureGlobalId ?? Guid.Empty;

        /// <summary>
        /// Always returns null, so the wrapper reports no owner.
        /// </summary>
        public ILinkedOwner GetOwner()
        {
            return null;
        }

        /// <summary>
        /// Main products are named by structure code, parent products by structure id, and modules
        /// by fixed text.
        /// </summary>
        private string GetName()
        {
            switch (GuiPresentationType)
            {
                case GuiPresentationType.MainProduct:
                    return Dto.StructureCode;
                case GuiPresentationType.ParentProduct:
                    return Dto.StructureId;
                case GuiPresentationType.Module:
                    return "I/O Module";
                default:
                    throw new System.NotSupportedException($"Un expected Gui presentation type in I/O Panel wrapper: {GuiPresentationType}");
            }
        }

        private string GetStructureId()
        {
            switch (GuiPresentationType)
            {
                case GuiPresentationType.MainProduct:
                    return Dto.StructureCode;
                case GuiPresentationType.ParentProduct:
                    return Dto.StructureId;
                case GuiPresentationType.Module:
                    // Modules fall back to the structure code when the structure id is null.
                    return Dto.StructureId ?? StructureCode;
                default:
                    throw new System.NotSupportedException($"Un expected Gui presentation type in I/O Panel wrapper: {GuiPresentationType}");
            }
        }
    }
}
