/*
 * Combines a document selection typical from a product definition with the values stored for one
 * instance. Page break, document typicals, product, owner id and owner come from the instance data
 * entity; everything else comes from the definition. The data entity must be passed to the
 * constructor, because EnsureDataEntityExists creates none and the members that read it do not
 * check for null.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A document typical as an instance product selects it: the definition's typical with the instance's own values.
    /// </summary>
    public sealed class InstanceSelectionTypicalDocument : InstanceBase<SelectionTypicalDocument, InstanceSelectionTypicalDocumentDE>, ISelectionTypicalDocument
    {
        public InstanceSelectionTypicalDocument(SelectionTypicalDocument definition, InstanceSelectionTypicalDocumentDE dataEntity) : base(definition, dataEntity) { }

        /// <summary>
        /// Reads the definition through the interface, so members resolve to its
        /// ISelectionTypicalDocument implementations, including explicit ones.
        /// </summary>
        private ISelectionTypicalDocument Typicals => Definition;

        protected override void EnsureDataEntityExists() { }

        public bool NewPage { get => DataEntity.NewPage; set => DataEntity.NewPage = value; }
        public IEnumerable<IDocumentTypical> DocumentTypicals => DataEntity.DocumentTypicals;
        /// <summary>
        /// Uses the product of the instance's project product; if the instance product, its project
        /// product or that product is missing, the definition typical's product is used.
        /// </summary>
        public IProduct Product => DataEntity.InstanceProduct?.ProjectProduct?.Product ?? Typicals.Product;
        /// <summary>
        /// Ties the typical to the instance product's GlobalId when there is one, the same way
        /// instance modules report their owner.
        /// </summary>
        public Guid OwnerDefinitionId => DataEntity.InstanceProduct?.GlobalId ?? Typicals.OwnerDefinitionId;
        public ILinkedOwner GetOwner() => DataEntity.GetOwner();
        public string Name => Typicals.Name;
        public string FileName => Typicals.FileName;
        public string TypicalImagePath => Typicals.TypicalImagePath;
        public bool IsTemplateTypical => Typicals.IsTemplateTypical;
        public Guid TypicalId => Typicals.TypicalId;
        public Guid DefinitionId => Typicals.DefinitionId;
        public ITypicalBase Typical => Typicals.Typical;
        public IEnumerable<ITypicalVariable> TypicalVariables => Typicals.TypicalVariables;
        public bool Selected => Typicals.Selected;
        public int SequenceNumber => Typicals.SequenceNumber;
        public ITypicalDocument TypicalDocument => Typicals.TypicalDocument;
        public IModuleDocument ModuleDocument => Typicals.ModuleDocument;
        public IDocumentType DocumentType => Typicals.DocumentType;
        public ITemplateDocument TemplateDocument => Typicals.TemplateDocument;
        public ILocationFormatLevelDocument LocationFormatLevelDocument => Typicals.LocationFormatLevelDocument;
    }
}
