/*
 * Manages product interfaces of company standards and the selections that products make of them.
 * Interfaces are listed, copied, validated and given to a standard. Selections are created with
 * one selection attribute per interface attribute and found again through the interface or
 * attribute global ids they store. A selection can take its values from a base selection of the
 * same interface; CanLinkSelection walks the base's source chain through Sources, so LinkSelection
 * refuses a link that would close a loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Product interfaces of the company standards, the selections that products make of them, and
    /// the link of a selection to the base selection it takes its values from.
    /// </summary>
    internal sealed partial class SelectionProductService
    {
        public IEnumerable<ProductInterface> GetProductInterfaces(bool filterLibrary) => GetProductInterfacesInSession(ContextSession, filterLibrary);

        /// <summary>
        /// With filterLibrary, only the interfaces of the active company standard.
        /// </summary>
        public IEnumerable<ProductInterface> GetProductInterfacesInSession(IContextSession contextSession, bool filterLibrary)
        {
            // Null without an active standard. In that case filterLibrary keeps only interfaces
            // with no standard, because null equals null in the comparison.
            var standard = serviceContainer.DataContext.CompanyStandard?.GlobalId;
            // InTransaction evaluates the query on the unit of work including its uncommitted
            // changes; the standard filter then runs in memory over all loaded interfaces.
            return new XPCollection<ProductInterface>(PersistentCriteriaEvaluationBehavior.InTransaction, serviceContainer.DataService.GetUnitOfWork(contextSession), null)
                .Where(i => !filterLibrary || i.CompanyStandard?.GlobalId == standard).ToList();
        }

        /// <summary>
        /// The standard's own collection, so that a grid showing it adds a new interface to it (DoAddBase links it).
        /// </summary>
        public IEnumerable<ProductInterface> GetProductInterfacesForCompany(ICompanyStandard companyStandard)
            => ((CompanyStandard)companyStandard).ProductInterfaces;

        public IEnumerable<ProductInterface> GetForCompanyStandard(ICompanyStandard companyStandard) => GetProductInterfacesForCompany(companyStandard);

        /// <summary>
        /// A new interface belongs to the company standard it is added to.
        /// </summary>
        public void AddNewProductInterface(IProductInterface productInterface, ICompanyStandard companyStandard)
            => ((ProductInterface)productInterface).CompanyStandard = (CompanyStandard)companyStandard;

        public IEnumerable<SelectionProductInterface> GetSelectionInterfaces(IProductInterface productInterface)
        {
            var source = (ProductInterface)productInterface;
            // Queries by object reference in the interface's own session.
            return new XPCollection<SelectionProductInterface>(source.Session, CriteriaOperator.Parse("ProductInterface = ?", source)).ToList();
        }

        public IProductInterface CopyProductInterface(IProductInterface productInterface, ICompanyStandard companyStandard)
        {
            var source = (ProductInterface)productInterface;
            // The copy shares the source's session and fields but gets the target standard;
            // nothing is committed.
            var copy = new ProductInterface(source.Session)
            {
                Name = source.Name, Description = source.Description, Group = source.Group, SubGroup = source.SubGroup,
                Enabled = source.Enabled, CompanyStandard = (CompanyStandard)companyStandard
            };
            // Attributes are copied as new objects with the same fields, including
            // AttributeBaseId, so they still refer to the same attribute base.
            foreach (var attribute in source.ProductInterfaceAttributes)
                copy.ProductInterfaceAttributes.Add(new ProductInterfaceAttribute(source.Session)
                    { Name = attribute.Name, Description = attribute.Description, Inherit = attribute.Inherit, AttributeBaseId = attribute.AttributeBaseId });
            return copy;
        }

        public IEnumerable<Product> GetProducts(IProductInterface productInterface)
            => GetSelectionInterfaces(productInterface).Select(s => s.Product).Where(p => p != null).Distinct().ToList();

        /// <summary>
        /// A selection takes its values from a base selection of the same product interface, other
        /// than itself, that does not take its values from the selection in turn.
        /// </summary>
        public bool CanLinkSelection(ISelectionProductInterface selectionProductInterface, ISelectionProductInterface productInterface, out string productInterfaceNoInvalidReason)
        {
            var selection = (SelectionProductInterface)selectionProductInterface;
            var baseSelection = (SelectionProductInterface)productInterface;
            // Null inputs or different interfaces give the first message. Otherwise, a base whose
            // source chain (base included) reaches the selection gives the second. Example: if A
            // takes from B, linking B to A walks A then B, finds B and is refused; linking A to A
            // is refused too.
            productInterfaceNoInvalidReason = selection == null || baseSelection == null || selection.ProductInterface != baseSelection.ProductInterface
                ? MessageCatalog.Lookup(ResourceStrings.GetMessage(31442))
                : Sources(baseSelection).Contains(selection) ? MessageCatalog.Lookup(ResourceStrings.GetMessage(39904)) : null;
            return productInterfaceNoInvalidReason == null;
        }

        public void LinkSelection(ISelectionProductInterface productInterface, ISelectionProductInterface baseProductInterface)
        {
            // A refused link is ignored without any message.
            if (CanLinkSelection(productInterface, baseProductInterface, out _))
                productInterface.SourceSelectionProductInterface = baseProductInterface;
        }

        public void SetSourceSelectionProductInterface(ISelectionProductInterface selectionProductInterface, ISelectionProductInterface source)
            => selectionProductInterface.SourceSelectionProductInterface = source;

        public ProductInterface GetBaseProductInterface(ISelectionProductInterface selectionProductInterface)
            => ((SelectionProductInterface)selectionProductInterface).SourceSelectionProductInterface?.ProductInterface;

        /// <summary>
        /// A product interface needs a name and attributes with distinct names.
        /// </summary>
        public bool IsProductInterfaceValid(IProductInterface productInterface)
        {
            var source = (ProductInterface)productInterface;
            var names = source.ProductInterfaceAttributes.Select(a => a.Name).ToList();
            // Attribute names are compared case-insensitively. Example: attributes "Speed" and
            // "speed" make the interface invalid, while an interface without attributes needs only
            // a name.
            return !string.IsNullOrWhiteSpace(source.Name) && names.Distinct(StringComparer.OrdinalIgnoreCase).Count() == names.Count;
        }

        public IProductInterfaceAttribute FindProductInterfaceAttribute(IAttributeBase attributeBase)
        {
            var attribute = (AttributeBase)attributeBase;
            // Matches the attribute's DefinitionId against the stored AttributeBaseId, including
            // unsaved objects of the session; null when there is no match.
            return attribute.Session.FindObject<ProductInterfaceAttribute>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("AttributeBaseId = ?", attribute.DefinitionId));
        }

        public bool IsProductInterfaceAttribute(IAttributeBase attributeBase) => FindProductInterfaceAttribute(attributeBase) != null;

        public IProductInterfaceAttribute LoadProductInterfaceAttribute(Guid guid, Session session)
            => session.FindObject<ProductInterfaceAttribute>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("GlobalId = ?", guid));

        public ISelectionProductInterface CreateSelectionInterface(IProductInterface productInterface)
        {
            var source = (ProductInterface)productInterface;
            // The selection is created unsaved in the interface's session, with one selection
            // attribute per interface attribute.
            var selection = new SelectionProductInterface(source.Session) { ProductInterface = source };
            foreach (var attribute in source.ProductInterfaceAttributes)
                selection.SelectionProductInterfaceAttributes.Add((SelectionProductInterfaceAttribute)CreateSelectionAttribute(attribute));
            return selection;
        }

        public ISelectionProductInterfaceAttribute CreateSelectionAttribute(IProductInterfaceAttribute productInterfaceAttribute)
        {
            var source = (ProductInterfaceAttribute)productInterfaceAttribute;
            // Refers to the interface attribute by GlobalId rather than by reference, and copies
            // its Inherit flag.
            return new SelectionProductInterfaceAttribute(source.Session) { ProductInterfaceAttributeId = source.GlobalId, Inherit = source.Inherit };
        }

        public IEnumerable<SelectionProductInterfaceAttribute> GetSelectionAttributes(IProductInterfaceAttribute productInterfaceAttribute)
        {
            var source = (ProductInterfaceAttribute)productInterfaceAttribute;
            // Finds selection attributes by that stored GlobalId.
            return new XPCollection<SelectionProductInterfaceAttribute>(source.Session, CriteriaOperator.Parse("ProductInterfaceAttributeId = ?", source.GlobalId)).ToList();
        }

        private static IEnumerable<SelectionProductInterface> Sources(SelectionProductInterface selection)
        {
            // Yields the starting selection first, then each source in turn, ending at the first
            // selection without a source.
            for (var s = selection; s != null; s = s.SourceSelectionProductInterface)
                yield return s;
        }
    }
}
