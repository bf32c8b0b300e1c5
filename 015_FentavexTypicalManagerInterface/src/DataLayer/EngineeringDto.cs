/*
 * Plain data holders with no logic or checks. EngineeringDto is one flat row carrying product,
 * module, I/O and template columns side by side, plus two lists gathered in a later step.
 * AttributeItemSelection and SelectedTemplateAttributeDto are the items of those lists.
 * ProjectProductAsPathDto carries the path texts for one project product.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// One row of the engineering views (products, modules, templates); the names are the view
    /// columns. The path, attribute and allowed signal type members are filled after reading.
    /// </summary>
    public class EngineeringDto
    {
        public GuiPresentationType GuiPresentationType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a row without a structure base or parent stays null, while plain int
        /// members such as ProductSequenceNumber, Level and TemplateOid read as 0 until set.
        /// </summary>
        public int? ProductStructureBaseOid { get; set; }
        public int? ParentProjectProductOid { get; set; }
        /// <summary>
        /// Nullable here, unlike the same member of IoPanelProductDto, so a row with no product
        /// instance can hold null.
        /// </summary>
        public Guid? InstanceProductGlobalId { get; set; }
        public string StructureId { get; set; }
        public string StructureCode { get; set; }
        public string ExternalRefId { get; set; }
        public string TagId { get; set; }
        public string TagCodeDescription { get; set; }
        public string TagCodeDescriptionExtra { get; set; }
        public string ProductId { get; set; }
        public string ProductNameTranslated { get; set; }
        public string ProductNameExtra { get; set; }
        public int ProductSequenceNumber { get; set; }
        public string FullProductNameTranslation { get; set; }
        public string FullTagCodeDescription { get; set; }
        public string ProductSequenceNumberAsPath { get; set; }
        public string InstanceModuleElectricalPanelName { get; set; }
        public string InstanceModuleIoPanelName { get; set; }
        public string ModuleName { get; set; }
        public string ModuleFunction { get; set; }
        public Guid? ModuleGlobalId { get; set; }
        public int? ModuleSequenceNumber { get; set; }
        public bool? ModuleIsSpare { get; set; }
        public string ChannelAddress { get; set; }
        public string IoTypeName { get; set; }
        public string IoSymbolicName { get; set; }
        public string IoSignalTypeName { get; set; }
        public string IoTextItemTranslatedValue { get; set; }
        public string AllowedIoSignalTypes { get; set; }
        public int Level { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public string Level3 { get; set; }
        public string Level4 { get; set; }
        public string Level5 { get; set; }
        public string Level6 { get; set; }
        public string Level7 { get; set; }
        public string Level8 { get; set; }
        public string Level9 { get; set; }
        public string Level10 { get; set; }
        public string PageNumber { get; set; }
        public string TemplateDocumentName { get; set; }
        public string TemplateDocumentTypeName { get; set; }
        public string TemplateName { get; set; }
        public string TemplateType { get; set; }
        public int TemplateOid { get; set; }
        public string Manufacturer { get; set; }
        public string LocationSequenceNumber { get; set; }
        public string TemplateSequenceNumber { get; set; }
        /// <summary>
        /// Getter-only and created with the row, so both lists are never null and cannot be
        /// swapped; filling code adds to them, and a row with no selections keeps two empty lists.
        /// </summary>
        public List<AttributeItemSelection> SelectedAttributes { get; } = new List<AttributeItemSelection>();
        public List<SelectedTemplateAttributeDto> SelectedTemplateAttributes { get; } = new List<SelectedTemplateAttributeDto>();

        /// <summary>
        /// An attribute of a template, read by template Oid.
        /// </summary>
        public class SelectedTemplateAttributeDto
        {
            public string AttributeName { get; set; }
            public Guid AttributeId { get; set; }
            public int TemplateOid { get; set; }
        }
    }

    /// <summary>
    /// An attribute selected for a product instance, or for a module of it.
    /// </summary>
    public class AttributeItemSelection
    {
        /// <summary>
        /// InstanceProductId always has a value; a null ProductModuleId leaves the selection on the
        /// product rather than on one of its modules.
        /// </summary>
        public Guid InstanceProductId { get; set; }
        public Guid? ProductModuleId { get; set; }
        public Guid? ProductAttributeId { get; set; }
    }

    /// <summary>
    /// The path texts of a project product in the product tree.
    /// </summary>
    public class ProjectProductAsPathDto
    {
        /// <summary>
        /// Keyed by a non-nullable Oid and holding the same three path texts, with the same names
        /// and types, as EngineeringDto.
        /// </summary>
        public int ProjectProductOid { get; set; }
        public string FullTagCodeDescription { get; set; }
        public string FullProductNameTranslation { get; set; }
        public string ProductSequenceNumberAsPath { get; set; }
    }
}
