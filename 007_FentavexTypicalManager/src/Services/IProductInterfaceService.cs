/*
 * Handles product interfaces and the selection interfaces and attributes made from them.
 * Interfaces can be listed overall, within a context session, or for a company standard; they can
 * be added and copied into a company standard, and their products can be listed. A selection
 * interface can be linked to a base interface: CanLinkSelection reports through its out string why
 * a link is refused, and GetBaseProductInterface reads the base back.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IProductInterfaceService
	{
	IEnumerable<ProductInterface> GetProductInterfaces(bool filterLibrary);
	/// <summary>
	/// Takes the same filterLibrary flag as GetProductInterfaces, but queries within the given
	/// IContextSession.
	/// </summary>
	IEnumerable<ProductInterface> GetProductInterfacesInSession(IContextSession contextSession,bool filterLibrary);
	IEnumerable<ProductInterface> GetProductInterfacesForCompany(ICompanyStandard companyStandard);
	IEnumerable<ProductInterface> GetForCompanyStandard(ICompanyStandard companyStandard);
	void AddNewProductInterface(IProductInterface productInterface,ICompanyStandard companyStandard);
	IEnumerable<SelectionProductInterface> GetSelectionInterfaces(IProductInterface productInterface);
	IProductInterface CopyProductInterface(IProductInterface productInterface,ICompanyStandard companyStandard);
	IEnumerable<Product> GetProducts(IProductInterface productInterface);
	bool CanLinkSelection(ISelectionProductInterface selectionProductInterface,ISelectionProductInterface productInterface,out string productInterfaceNoInvalidReason);
	void LinkSelection(ISelectionProductInterface productInterface,ISelectionProductInterface baseProductInterface);
	/// <summary>
	/// Sets the source of a selection interface as the user picked it; null removes the source.
	/// </summary>
	void SetSourceSelectionProductInterface(ISelectionProductInterface selectionProductInterface,ISelectionProductInterface source);
	ProductInterface GetBaseProductInterface(ISelectionProductInterface selectionProductInterface);
	bool IsProductInterfaceValid(IProductInterface productInterface);
	IProductInterfaceAttribute FindProductInterfaceAttribute(IAttributeBase attributeBase);
	bool IsProductInterfaceAttribute(IAttributeBase attributeBase);
	/// <summary>
	/// Loads by Guid in an XPO Session supplied by the caller, so the returned object is tied to
	/// that session.
	/// </summary>
	IProductInterfaceAttribute LoadProductInterfaceAttribute(Guid guid,Session session);
	ISelectionProductInterface CreateSelectionInterface(IProductInterface productInterface);
	ISelectionProductInterfaceAttribute CreateSelectionAttribute(IProductInterfaceAttribute productInterfaceAttribute);
	IEnumerable<SelectionProductInterfaceAttribute> GetSelectionAttributes(IProductInterfaceAttribute productInterfaceAttribute);
	}
}
