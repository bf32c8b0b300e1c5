/*
 * Declares the article record: identifying and descriptive text, manufacturer and supplier data,
 * import metadata, its owning company standard, its attribute values and one hundred free-text
 * user fields. Most text fields can be set through the interface, but some are read-only.
 * SetArticleValue offers a second way to write a value, by field name.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Inheriting both ILinkedOwner and ILinked lets an article be the owner that other items
    /// return from GetOwner, and also be a linked, ordered item with an owner of its own.
    /// </summary>
    public interface IArticle : IFentavexOid, ILinkedOwner, ILinked
    {
        /// <summary>
        /// Only some fields have setters. Description2, Description3, Remark2, the supplier fields
        /// and Spare_part_factor are read-only here, so code that holds only an IArticle cannot
        /// assign them directly.
        /// </summary>
        string Article_number { get; set; }
        string Type_number { get; set; }
        string Description1 { get; set; }
        string Description2 { get; }
        string Description3 { get; }
        string Manufacturer_code { get; set; }
        string Manufacturer_name { get; set; }
        string Remark1 { get; set; }
        string Remark2 { get; }
        string Order_number { get; set; }
        string Product_group { get; set; }
        string EAN_code { get; set; }
        string Supplier_code { get; }
        string Supplier_name { get; }
        /// <summary>
        /// Spare_part_factor is typed as a string, not a number, so any arithmetic on it needs the
        /// caller to parse it first.
        /// </summary>
        string Spare_part_factor { get; }
        string ExternalRefId { get; set; }
        /// <summary>
        /// UserName and ImportDate are read-only. ImportDate is a non-nullable DateTime, so an
        /// article that was never imported must still return some DateTime value.
        /// </summary>
        string UserName { get; }
        DateTime ImportDate { get; }
        /// <summary>
        /// The owning standard is read-only, so an article cannot be moved to another standard
        /// through this interface. ICompanyStandard lists articles back through its Articles
        /// sequence.
        /// </summary>
        ICompanyStandard CompanyStandard { get; }
        /// <summary>
        /// Attribute values come as an IEnumerable, which allows only enumeration. This contract
        /// offers no way to add or remove them.
        /// </summary>
        IEnumerable<IAttributeArticle> ArticleAttributes { get; }

        /// <summary>
        /// A fixed block of one hundred get/set text slots, UserDefined1 to UserDefined100, with
        /// unpadded numbers. Changing the count means editing this interface and every class that
        /// implements it.
        /// </summary>
        string UserDefined1 { get; set; }
        string UserDefined2 { get; set; }
        string UserDefined3 { get; set; }
        string UserDefined4 { get; set; }
        string UserDefined5 { get; set; }
        string UserDefined6 { get; set; }
        string UserDefined7 { get; set; }
        string UserDefined8 { get; set; }
        string UserDefined9 { get; set; }
        string UserDefined10 { get; set; }
        string UserDefined11 { get; set; }
        string UserDefined12 { get; set; }
        string UserDefined13 { get; set; }
        string UserDefined14 { get; set; }
        string UserDefined15 { get; set; }
        string UserDefined16 { get; set; }
        string UserDefined17 { get; set; }
        string UserDefined18 { get; set; }
        string UserDefined19 { get; set; }
        string UserDefined20 { get; set; }
        string UserDefined21 { get; set; }
        string UserDefined22 { get; set; }
        string UserDefined23 { get; set; }
        string UserDefined24 { get; set; }
        string UserDefined25 { get; set; }
        string UserDefined26 { get; set; }
        string UserDefined27 { get; set; }
        string UserDefined28 { get; set; }
        string UserDefined29 { get; set; }
        string UserDefined30 { get; set; }
        string UserDefined31 { get; set; }
        string UserDefined32 { get; set; }
        string UserDefined33 { get; set; }
        string UserDefined34 { get; set; }
        string UserDefined35 { get; set; }
        string UserDefined36 { get; set; }
        string UserDefined37 { get; set; }
        string UserDefined38 { get; set; }
        string UserDefined39 { get; set; }
        string UserDefined40 { get; set; }
        string UserDefined41 { get; set; }
        string UserDefined42 { get; set; }
        string UserDefined43 { get; set; }
        string UserDefined44 { get; set; }
        string UserDefined45 { get; set; }
        string UserDefined46 { get; set; }
        string UserDefined47 { get; set; }
        string UserDefined48 { get; set; }
        string UserDefined49 { get; set; }
        string UserDefined50 { get; set; }
        string UserDefined51 { get; set; }
        string UserDefined52 { get; set; }
        string UserDefined53 { get; set; }
        string UserDefined54 { get; set; }
        string UserDefined55 { get; set; }
        string UserDefined56 { get; set; }
        string UserDefined57 { get; set; }
        string UserDefined58 { get; set; }
        string UserDefined59 { get; set; }
        string UserDefined60 { get; set; }
        string UserDefined61 { get; set; }
        string UserDefined62 { get; set; }
        string UserDefined63 { get; set; }
        string UserDefined64 { get; set; }
        string UserDefined65 { get; set; }
        string UserDefined66 { get; set; }
        string UserDefined67 { get; set; }
        string UserDefined68 { get; set; }
        string UserDefined69 { get; set; }
        string UserDefined70 { get; set; }
        string UserDefined71 { get; set; }
        string UserDefined72 { get; set; }
        string UserDefined73 { get; set; }
        string UserDefined74 { get; set; }
        string UserDefined75 { get; set; }
        string UserDefined76 { get; set; }
        string UserDefined77 { get; set; }
        string UserDefined78 { get; set; }
        string UserDefined79 { get; set; }
        string UserDefined80 { get; set; }
        string UserDefined81 { get; set; }
        string UserDefined82 { get; set; }
        string UserDefined83 { get; set; }
        string UserDefined84 { get; set; }
        string UserDefined85 { get; set; }
        string UserDefined86 { get; set; }
        string UserDefined87 { get; set; }
        string UserDefined88 { get; set; }
        string UserDefined89 { get; set; }
        string UserDefined90 { get; set; }
        string UserDefined91 { get; set; }
        string UserDefined92 { get; set; }
        string UserDefined93 { get; set; }
        string UserDefined94 { get; set; }
        string UserDefined95 { get; set; }
        string UserDefined96 { get; set; }
        string UserDefined97 { get; set; }
        string UserDefined98 { get; set; }
        string UserDefined99 { get; set; }
        string UserDefined100 { get; set; }
        
        /// <summary>
        /// Writes a value by field name rather than through a typed property. The compiler cannot
        /// check the name, and the contract defines no outcome for an unknown name or a null value.
        /// </summary>
        void SetArticleValue(string fieldName,string value);
    }
}
