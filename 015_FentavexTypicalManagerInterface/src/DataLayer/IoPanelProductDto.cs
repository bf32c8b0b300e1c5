/*
 * One node of an I/O panel tree: a row is a product or one of its I/O modules, and Children nests
 * further rows of the same type, so callers walk it recursively. Panel name and Oid tell where the
 * item sits.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// One row of the I/O panel views: a product or one of its I/O modules, with its panel.
    /// </summary>
    public class IoPanelProductDto
    {
        public GuiPresentationType GuiPresentationType { get; set; }
        public int? ProductStructureBaseOid { get; set; }
        public int? ParentProjectProductOid { get; set; }
        public Guid? StructureGlobalId { get; set; }
        /// <summary>
        /// Not nullable, unlike in EngineeringDto, so an unset value reads as Guid.Empty rather
        /// than null.
        /// </summary>
        public Guid InstanceProductGlobalId { get; set; }
        public string StructureId { get; set; }
        public string StructureCode { get; set; }
        public string PanelName { get; set; }
        public int? PanelOid { get; set; }
        public string TagId { get; set; }
        public string TagCodeDescription { get; set; }
        public string TagCodeDescriptionExtra { get; set; }
        public string ProductId { get; set; }
        public string ProductNameTranslated { get; set; }
        public string ProductNameExtra { get; set; }
        public string Description { get; set; }
        public int ProductSequenceNumber { get; set; }
        public Guid? ModuleGlobalId { get; set; }
        public Guid? InstanceModuleGlobalId { get; set; }
        public string ModuleName { get; set; }
        public string ModuleFunction { get; set; }
        /// <summary>
        /// A plain int, so product rows that have no module still read 0 here.
        /// </summary>
        public int ModuleSequenceNumber { get; set; }
        public string IoTypeName { get; set; }
        public string IoSignalTypeName { get; set; }
        public string IoSymbolicName { get; set; }
        /// <summary>
        /// Settable and not created with the object, so it stays null until assigned; code that
        /// walks the tree must treat null and empty alike as a leaf.
        /// </summary>
        public List<IoPanelProductDto> Children { get; set; }
    }
}
