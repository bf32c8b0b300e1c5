/*
 * Maps one catalogue article to a database row through XPO: each private field is stored as a
 * column and each public property is an alias that writes through SetPropertyValue. The article
 * belongs to one CompanyStandard through a paired association, and AttributeArticle rows point to
 * it through another; while any such row exists, ValidateDelete returns the in-use message.
 * Copying creates a new article in the same session, and TransferFields writes every column field
 * straight across. ResolveReferences then swaps the copied company standard for the one
 * transferInfo.LookUpItem returns.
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
    /// An article of the company standard's article catalogue.
    /// </summary>
    public class Article : FentavexOid, IArticle, ICopyable, IRemovable
    {
        /// <summary>
        /// Returned by TypeDisp as the type's display name; being internal, it is read directly
        /// only inside this assembly.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "Article";
        /// <summary>
        /// Returned by TypeId; it is separate from the display text, so either can change without
        /// touching the other.
        /// </summary>
        internal const string TYPE_ID_STRING = "ARTICLE";

        /// <summary>
        /// Each Persistent attribute names the column XPO stores the field in. Renaming a field
        /// therefore keeps its column but breaks the matching PersistentAlias string below.
        /// </summary>
        [Persistent("Article_number")]
        private string fArticle_number;
        [Persistent("Type_number")]
        private string fType_number;
        /// <summary>
        /// Three description columns, each stored and copied on its own; no combined description is
        /// built in this class.
        /// </summary>
        [Persistent("Description1")]
        private string fDescription1;
        [Persistent("Description2")]
        private string fDescription2;
        [Persistent("Description3")]
        private string fDescription3;
        /// <summary>
        /// Manufacturer code and name are independent text columns; nothing in this class keeps
        /// them consistent with each other.
        /// </summary>
        [Persistent("Manufacturer_code")]
        private string fManufacturer_code;
        [Persistent("Manufacturer_name")]
        private string fManufacturer_name;
        [Persistent("Remark1")]
        private string fRemark1;
        [Persistent("Remark2")]
        private string fRemark2;
        [Persistent("Order_number")]
        private string fOrder_number;
        [Persistent("Product_group")]
        private string fProduct_group;
        /// <summary>
        /// The EAN code is held as text, so leading zeros are kept, and no check digit is verified
        /// here.
        /// </summary>
        [Persistent("EAN_code")]
        private string fEAN_code;
        /// <summary>
        /// Supplier code and name are plain text, like the manufacturer pair, not a reference to a
        /// supplier object.
        /// </summary>
        [Persistent("Supplier_code")]
        private string fSupplier_code;
        [Persistent("Supplier_name")]
        private string fSupplier_name;
        /// <summary>
        /// The spare part factor is a string, not a number, so any arithmetic on it needs parsing
        /// by the caller.
        /// </summary>
        [Persistent("Spare_part_factor")]
        private string fSpare_part_factor;
        /// <summary>
        /// Nothing in this class makes ExternalRefId unique; two articles may hold the same value.
        /// </summary>
        [Persistent("ExternalRefId")]
        private string fExternalRefId;
        /// <summary>
        /// UserName is copied by TransferFields like the other columns, so a copy keeps the
        /// source's value.
        /// </summary>
        [Persistent("UserName")]
        private string fUserName;
        /// <summary>
        /// UserDefined1 to UserDefined100 share one pattern: a field stored under its own name
        /// without the f, a property aliasing it, and one line in TransferFields. Adding or
        /// renaming a column means touching all three.
        /// </summary>
        [Persistent("UserDefined1")]
        private string fUserDefined1;
        [Persistent("UserDefined2")]
        private string fUserDefined2;
        [Persistent("UserDefined3")]
        private string fUserDefined3;
        [Persistent("UserDefined4")]
        private string fUserDefined4;
        [Persistent("UserDefined5")]
        private string fUserDefined5;
        [Persistent("UserDefined6")]
        private string fUserDefined6;
        [Persistent("UserDefined7")]
        private string fUserDefined7;
        [Persistent("UserDefined8")]
        private string fUserDefined8;
        [Persistent("UserDefined9")]
        private string fUserDefined9;
        [Persistent("UserDefined10")]
        private string fUserDefined10;
        [Persistent("UserDefined11")]
        private string fUserDefined11;
        [Persistent("UserDefined12")]
        private string fUserDefined12;
        [Persistent("UserDefined13")]
        private string fUserDefined13;
        [Persistent("UserDefined14")]
        private string fUserDefined14;
        [Persistent("UserDefined15")]
        private string fUserDefined15;
        [Persistent("UserDefined16")]
        private string fUserDefined16;
        [Persistent("UserDefined17")]
        private string fUserDefined17;
        [Persistent("UserDefined18")]
        private string fUserDefined18;
        [Persistent("UserDefined19")]
        private string fUserDefined19;
        [Persistent("UserDefined20")]
        private string fUserDefined20;
        [Persistent("UserDefined21")]
        private string fUserDefined21;
        [Persistent("UserDefined22")]
        private string fUserDefined22;
        [Persistent("UserDefined23")]
        private string fUserDefined23;
        [Persistent("UserDefined24")]
        private string fUserDefined24;
        [Persistent("UserDefined25")]
        private string fUserDefined25;
        /// <summary>
        /// SetArticleValue reaches this column through the property name UserDefined26, not through
        /// the field or the column name.
        /// </summary>
        [Persistent("UserDefined26")]
        private string fUserDefined26;
        [Persistent("UserDefined27")]
        private string fUserDefined27;
        [Persistent("UserDefined28")]
        private string fUserDefined28;
        [Persistent("UserDefined29")]
        private string fUserDefined29;
        [Persistent("UserDefined30")]
        private string fUserDefined30;
        [Persistent("UserDefined31")]
        private string fUserDefined31;
        [Persistent("UserDefined32")]
        private string fUserDefined32;
        [Persistent("UserDefined33")]
        private string fUserDefined33;
        [Persistent("UserDefined34")]
        private string fUserDefined34;
        [Persistent("UserDefined35")]
        private string fUserDefined35;
        [Persistent("UserDefined36")]
        private string fUserDefined36;
        [Persistent("UserDefined37")]
        private string fUserDefined37;
        [Persistent("UserDefined38")]
        private string fUserDefined38;
        [Persistent("UserDefined39")]
        private string fUserDefined39;
        [Persistent("UserDefined40")]
        private string fUserDefined40;
        [Persistent("UserDefined41")]
        private string fUserDefined41;
        [Persistent("UserDefined42")]
        private string fUserDefined42;
        [Persistent("UserDefined43")]
        private string fUserDefined43;
        [Persistent("UserDefined44")]
        private string fUserDefined44;
        [Persistent("UserDefined45")]
        private string fUserDefined45;
        [Persistent("UserDefined46")]
        private string fUserDefined46;
        [Persistent("UserDefined47")]
        private string fUserDefined47;
        [Persistent("UserDefined48")]
        private string fUserDefined48;
        [Persistent("UserDefined49")]
        private string fUserDefined49;
        [Persistent("UserDefined50")]
        private string fUserDefined50;
        [Persistent("UserDefined51")]
        private string fUserDefined51;
        [Persistent("UserDefined52")]
        private string fUserDefined52;
        [Persistent("UserDefined53")]
        private string fUserDefined53;
        [Persistent("UserDefined54")]
        private string fUserDefined54;
        [Persistent("UserDefined55")]
        private string fUserDefined55;
        [Persistent("UserDefined56")]
        private string fUserDefined56;
        [Persistent("UserDefined57")]
        private string fUserDefined57;
        [Persistent("UserDefined58")]
        private string fUserDefined58;
        [Persistent("UserDefined59")]
        private string fUserDefined59;
        [Persistent("UserDefined60")]
        private string fUserDefined60;
        [Persistent("UserDefined61")]
        private string fUserDefined61;
        [Persistent("UserDefined62")]
        private string fUserDefined62;
        [Persistent("UserDefined63")]
        private string fUserDefined63;
        [Persistent("UserDefined64")]
        private string fUserDefined64;
        [Persistent("UserDefined65")]
        private string fUserDefined65;
        [Persistent("UserDefined66")]
        private string fUserDefined66;
        [Persistent("UserDefined67")]
        private string fUserDefined67;
        [Persistent("UserDefined68")]
        private string fUserDefined68;
        [Persistent("UserDefined69")]
        private string fUserDefined69;
        [Persistent("UserDefined70")]
        private string fUserDefined70;
        [Persistent("UserDefined71")]
        private string fUserDefined71;
        [Persistent("UserDefined72")]
        private string fUserDefined72;
        [Persistent("UserDefined73")]
        private string fUserDefined73;
        [Persistent("UserDefined74")]
        private string fUserDefined74;
        [Persistent("UserDefined75")]
        private string fUserDefined75;
        [Persistent("UserDefined76")]
        private string fUserDefined76;
        [Persistent("UserDefined77")]
        private string fUserDefined77;
        [Persistent("UserDefined78")]
        private string fUserDefined78;
        [Persistent("UserDefined79")]
        private string fUserDefined79;
        [Persistent("UserDefined80")]
        private string fUserDefined80;
        [Persistent("UserDefined81")]
        private string fUserDefined81;
        [Persistent("UserDefined82")]
        private string fUserDefined82;
        [Persistent("UserDefined83")]
        private string fUserDefined83;
        [Persistent("UserDefined84")]
        private string fUserDefined84;
        [Persistent("UserDefined85")]
        private string fUserDefined85;
        [Persistent("UserDefined86")]
        private string fUserDefined86;
        [Persistent("UserDefined87")]
        private string fUserDefined87;
        [Persistent("UserDefined88")]
        private string fUserDefined88;
        [Persistent("UserDefined89")]
        private string fUserDefined89;
        [Persistent("UserDefined90")]
        private string fUserDefined90;
        [Persistent("UserDefined91")]
        private string fUserDefined91;
        [Persistent("UserDefined92")]
        private string fUserDefined92;
        [Persistent("UserDefined93")]
        private string fUserDefined93;
        [Persistent("UserDefined94")]
        private string fUserDefined94;
        [Persistent("UserDefined95")]
        private string fUserDefined95;
        [Persistent("UserDefined96")]
        private string fUserDefined96;
        [Persistent("UserDefined97")]
        private string fUserDefined97;
        [Persistent("UserDefined98")]
        private string fUserDefined98;
        [Persistent("UserDefined99")]
        private string fUserDefined99;
        [Persistent("UserDefined100")]
        private string fUserDefined100;
        /// <summary>
        /// ImportDate is a DateTime value, so an article that was never given one holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        [Persistent("ImportDate")]
        private DateTime fImportDate;
        /// <summary>
        /// The Association name pairs this reference with the end of the same name on
        /// CompanyStandard; XPO keeps both ends in step when the reference is set through the
        /// property.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-Article")]
        private CompanyStandard fCompanyStandard;

        /// <summary>
        /// Used by XPO to load an article, and by Copy() to create an empty destination in the same
        /// session.
        /// </summary>
        public Article(Session session) : base(session) { }

        /// <summary>
        /// Forwards a source object and transfer info to the base; this class's own part of such a
        /// transfer is TransferFields and ResolveReferences.
        /// </summary>
        public Article(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        /// <summary>
        /// Both type strings come from the constants above, so every article reports the same
        /// values.
        /// </summary>
        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// PersistentAlias points the property at its field, so criteria and sorting on
        /// Article_number resolve to the stored column. SetPropertyValue assigns the value and
        /// raises a change only when it differs from the old one.
        /// </summary>
        [PersistentAlias("fArticle_number")]
        public string Article_number { get => fArticle_number; set => SetPropertyValue(nameof(Article_number), ref fArticle_number, value); }

        [PersistentAlias("fType_number")]
        public string Type_number { get => fType_number; set => SetPropertyValue(nameof(Type_number), ref fType_number, value); }

        /// <summary>
        /// The description setters store whatever they get, null included, because no setter here
        /// trims or normalises its value.
        /// </summary>
        [PersistentAlias("fDescription1")]
        public string Description1 { get => fDescription1; set => SetPropertyValue(nameof(Description1), ref fDescription1, value); }

        [PersistentAlias("fDescription2")]
        public string Description2 { get => fDescription2; set => SetPropertyValue(nameof(Description2), ref fDescription2, value); }

        [PersistentAlias("fDescription3")]
        public string Description3 { get => fDescription3; set => SetPropertyValue(nameof(Description3), ref fDescription3, value); }

        [PersistentAlias("fManufacturer_code")]
        public string Manufacturer_code { get => fManufacturer_code; set => SetPropertyValue(nameof(Manufacturer_code), ref fManufacturer_code, value); }

        [PersistentAlias("fManufacturer_name")]
        public string Manufacturer_name { get => fManufacturer_name; set => SetPropertyValue(nameof(Manufacturer_name), ref fManufacturer_name, value); }

        [PersistentAlias("fRemark1")]
        public string Remark1 { get => fRemark1; set => SetPropertyValue(nameof(Remark1), ref fRemark1, value); }

        [PersistentAlias("fRemark2")]
        public string Remark2 { get => fRemark2; set => SetPropertyValue(nameof(Remark2), ref fRemark2, value); }

        [PersistentAlias("fOrder_number")]
        public string Order_number { get => fOrder_number; set => SetPropertyValue(nameof(Order_number), ref fOrder_number, value); }

        /// <summary>
        /// Product group is free text, not a link to a group object, so grouping compares plain
        /// strings.
        /// </summary>
        [PersistentAlias("fProduct_group")]
        public string Product_group { get => fProduct_group; set => SetPropertyValue(nameof(Product_group), ref fProduct_group, value); }

        [PersistentAlias("fEAN_code")]
        public string EAN_code { get => fEAN_code; set => SetPropertyValue(nameof(EAN_code), ref fEAN_code, value); }

        [PersistentAlias("fSupplier_code")]
        public string Supplier_code { get => fSupplier_code; set => SetPropertyValue(nameof(Supplier_code), ref fSupplier_code, value); }

        [PersistentAlias("fSupplier_name")]
        public string Supplier_name { get => fSupplier_name; set => SetPropertyValue(nameof(Supplier_name), ref fSupplier_name, value); }

        /// <summary>
        /// The setter accepts any text, so a factor that is not numeric is stored as given.
        /// </summary>
        [PersistentAlias("fSpare_part_factor")]
        public string Spare_part_factor { get => fSpare_part_factor; set => SetPropertyValue(nameof(Spare_part_factor), ref fSpare_part_factor, value); }

        /// <summary>
        /// Writing ExternalRefId goes through SetPropertyValue like every other column, so the
        /// change is tracked and saved with the session.
        /// </summary>
        [PersistentAlias("fExternalRefId")]
        public string ExternalRefId { get => fExternalRefId; set => SetPropertyValue(nameof(ExternalRefId), ref fExternalRefId, value); }

        /// <summary>
        /// Nothing in this class fills UserName on its own; it holds only what a caller or a copy
        /// sets.
        /// </summary>
        [PersistentAlias("fUserName")]
        public string UserName { get => fUserName; set => SetPropertyValue(nameof(UserName), ref fUserName, value); }

        /// <summary>
        /// The UserDefined property names are what SetArticleValue accepts: passing "UserDefined1"
        /// writes this field with the same change tracking as the setter.
        /// </summary>
        [PersistentAlias("fUserDefined1")]
        public string UserDefined1 { get => fUserDefined1; set => SetPropertyValue(nameof(UserDefined1), ref fUserDefined1, value); }

        [PersistentAlias("fUserDefined2")]
        public string UserDefined2 { get => fUserDefined2; set => SetPropertyValue(nameof(UserDefined2), ref fUserDefined2, value); }

        [PersistentAlias("fUserDefined3")]
        public string UserDefined3 { get => fUserDefined3; set => SetPropertyValue(nameof(UserDefined3), ref fUserDefined3, value); }

        [PersistentAlias("fUserDefined4")]
        public string UserDefined4 { get => fUserDefined4; set => SetPropertyValue(nameof(UserDefined4), ref fUserDefined4, value); }

        [PersistentAlias("fUserDefined5")]
        public string UserDefined5 { get => fUserDefined5; set => SetPropertyValue(nameof(UserDefined5), ref fUserDefined5, value); }

        [PersistentAlias("fUserDefined6")]
        public string UserDefined6 { get => fUserDefined6; set => SetPropertyValue(nameof(UserDefined6), ref fUserDefined6, value); }

        [PersistentAlias("fUserDefined7")]
        public string UserDefined7 { get => fUserDefined7; set => SetPropertyValue(nameof(UserDefined7), ref fUserDefined7, value); }

        [PersistentAlias("fUserDefined8")]
        public string UserDefined8 { get => fUserDefined8; set => SetPropertyValue(nameof(UserDefined8), ref fUserDefined8, value); }

        [PersistentAlias("fUserDefined9")]
        public string UserDefined9 { get => fUserDefined9; set => SetPropertyValue(nameof(UserDefined9), ref fUserDefined9, value); }

        [PersistentAlias("fUserDefined10")]
        public string UserDefined10 { get => fUserDefined10; set => SetPropertyValue(nameof(UserDefined10), ref fUserDefined10, value); }

        [PersistentAlias("fUserDefined11")]
        public string UserDefined11 { get => fUserDefined11; set => SetPropertyValue(nameof(UserDefined11), ref fUserDefined11, value); }

        [PersistentAlias("fUserDefined12")]
        public string UserDefined12 { get => fUserDefined12; set => SetPropertyValue(nameof(UserDefined12), ref fUserDefined12, value); }

        [PersistentAlias("fUserDefined13")]
        public string UserDefined13 { get => fUserDefined13; set => SetPropertyValue(nameof(UserDefined13), ref fUserDefined13, value); }

        [PersistentAlias("fUserDefined14")]
        public string UserDefined14 { get => fUserDefined14; set => SetPropertyValue(nameof(UserDefined14), ref fUserDefined14, value); }

        [PersistentAlias("fUserDefined15")]
        public string UserDefined15 { get => fUserDefined15; set => SetPropertyValue(nameof(UserDefined15), ref fUserDefined15, value); }

        [PersistentAlias("fUserDefined16")]
        public string UserDefined16 { get => fUserDefined16; set => SetPropertyValue(nameof(UserDefined16), ref fUserDefined16, value); }

        [PersistentAlias("fUserDefined17")]
        public string UserDefined17 { get => fUserDefined17; set => SetPropertyValue(nameof(UserDefined17), ref fUserDefined17, value); }

        [PersistentAlias("fUserDefined18")]
        public string UserDefined18 { get => fUserDefined18; set => SetPropertyValue(nameof(UserDefined18), ref fUserDefined18, value); }

        [PersistentAlias("fUserDefined19")]
        public string UserDefined19 { get => fUserDefined19; set => SetPropertyValue(nameof(UserDefined19), ref fUserDefined19, value); }

        [PersistentAlias("fUserDefined20")]
        public string UserDefined20 { get => fUserDefined20; set => SetPropertyValue(nameof(UserDefined20), ref fUserDefined20, value); }

        /// <summary>
        /// Each setter passes nameof of its own property, so the change notification's name follows
        /// a rename of the property.
        /// </summary>
        [PersistentAlias("fUserDefined21")]
        public string UserDefined21 { get => fUserDefined21; set => SetPropertyValue(nameof(UserDefined21), ref fUserDefined21, value); }

        [PersistentAlias("fUserDefined22")]
        public string UserDefined22 { get => fUserDefined22; set => SetPropertyValue(nameof(UserDefined22), ref fUserDefined22, value); }

        [PersistentAlias("fUserDefined23")]
        public string UserDefined23 { get => fUserDefined23; set => SetPropertyValue(nameof(UserDefined23), ref fUserDefined23, value); }

        [PersistentAlias("fUserDefined24")]
        public string UserDefined24 { get => fUserDefined24; set => SetPropertyValue(nameof(UserDefined24), ref fUserDefined24, value); }

        [PersistentAlias("fUserDefined25")]
        public string UserDefined25 { get => fUserDefined25; set => SetPropertyValue(nameof(UserDefined25), ref fUserDefined25, value); }

        [PersistentAlias("fUserDefined26")]
        public string UserDefined26 { get => fUserDefined26; set => SetPropertyValue(nameof(UserDefined26), ref fUserDefined26, value); }

        [PersistentAlias("fUserDefined27")]
        public string UserDefined27 { get => fUserDefined27; set => SetPropertyValue(nameof(UserDefined27), ref fUserDefined27, value); }

        [PersistentAlias("fUserDefined28")]
        public string UserDefined28 { get => fUserDefined28; set => SetPropertyValue(nameof(UserDefined28), ref fUserDefined28, value); }

        [PersistentAlias("fUserDefined29")]
        public string UserDefined29 { get => fUserDefined29; set => SetPropertyValue(nameof(UserDefined29), ref fUserDefined29, value); }

        [PersistentAlias("fUserDefined30")]
        public string UserDefined30 { get => fUserDefined30; set => SetPropertyValue(nameof(UserDefined30), ref fUserDefined30, value); }

        [PersistentAlias("fUserDefined31")]
        public string UserDefined31 { get => fUserDefined31; set => SetPropertyValue(nameof(UserDefined31), ref fUserDefined31, value); }

        [PersistentAlias("fUserDefined32")]
        public string UserDefined32 { get => fUserDefined32; set => SetPropertyValue(nameof(UserDefined32), ref fUserDefined32, value); }

        [PersistentAlias("fUserDefined33")]
        public string UserDefined33 { get => fUserDefined33; set => SetPropertyValue(nameof(UserDefined33), ref fUserDefined33, value); }

        [PersistentAlias("fUserDefined34")]
        public string UserDefined34 { get => fUserDefined34; set => SetPropertyValue(nameof(UserDefined34), ref fUserDefined34, value); }

        [PersistentAlias("fUserDefined35")]
        public string UserDefined35 { get => fUserDefined35; set => SetPropertyValue(nameof(UserDefined35), ref fUserDefined35, value); }

        [PersistentAlias("fUserDefined36")]
        public string UserDefined36 { get => fUserDefined36; set => SetPropertyValue(nameof(UserDefined36), ref fUserDefined36, value); }

        [PersistentAlias("fUserDefined37")]
        public string UserDefined37 { get => fUserDefined37; set => SetPropertyValue(nameof(UserDefined37), ref fUserDefined37, value); }

        [PersistentAlias("fUserDefined38")]
        public string UserDefined38 { get => fUserDefined38; set => SetPropertyValue(nameof(UserDefined38), ref fUserDefined38, value); }

        [PersistentAlias("fUserDefined39")]
        public string UserDefined39 { get => fUserDefined39; set => SetPropertyValue(nameof(UserDefined39), ref fUserDefined39, value); }

        [PersistentAlias("fUserDefined40")]
        public string UserDefined40 { get => fUserDefined40; set => SetPropertyValue(nameof(UserDefined40), ref fUserDefined40, value); }

        [PersistentAlias("fUserDefined41")]
        public string UserDefined41 { get => fUserDefined41; set => SetPropertyValue(nameof(UserDefined41), ref fUserDefined41, value); }

        [PersistentAlias("fUserDefined42")]
        public string UserDefined42 { get => fUserDefined42; set => SetPropertyValue(nameof(UserDefined42), ref fUserDefined42, value); }

        [PersistentAlias("fUserDefined43")]
        public string UserDefined43 { get => fUserDefined43; set => SetPropertyValue(nameof(UserDefined43), ref fUserDefined43, value); }

        [PersistentAlias("fUserDefined44")]
        public string UserDefined44 { get => fUserDefined44; set => SetPropertyValue(nameof(UserDefined44), ref fUserDefined44, value); }

        [PersistentAlias("fUserDefined45")]
        public string UserDefined45 { get => fUserDefined45; set => SetPropertyValue(nameof(UserDefined45), ref fUserDefined45, value); }

        [PersistentAlias("fUserDefined46")]
        public string UserDefined46 { get => fUserDefined46; set => SetPropertyValue(nameof(UserDefined46), ref fUserDefined46, value); }

        [PersistentAlias("fUserDefined47")]
        public string UserDefined47 { get => fUserDefined47; set => SetPropertyValue(nameof(UserDefined47), ref fUserDefined47, value); }

        [PersistentAlias("fUserDefined48")]
        public string UserDefined48 { get => fUserDefined48; set => SetPropertyValue(nameof(UserDefined48), ref fUserDefined48, value); }

        [PersistentAlias("fUserDefined49")]
        public string UserDefined49 { get => fUserDefined49; set => SetPropertyValue(nameof(UserDefined49), ref fUserDefined49, value); }

        [PersistentAlias("fUserDefined50")]
        public string UserDefined50 { get => fUserDefined50; set => SetPropertyValue(nameof(UserDefined50), ref fUserDefined50, value); }

        [PersistentAlias("fUserDefined51")]
        public string UserDefined51 { get => fUserDefined51; set => SetPropertyValue(nameof(UserDefined51), ref fUserDefined51, value); }

        [PersistentAlias("fUserDefined52")]
        public string UserDefined52 { get => fUserDefined52; set => SetPropertyValue(nameof(UserDefined52), ref fUserDefined52, value); }

        [PersistentAlias("fUserDefined53")]
        public string UserDefined53 { get => fUserDefined53; set => SetPropertyValue(nameof(UserDefined53), ref fUserDefined53, value); }

        [PersistentAlias("fUserDefined54")]
        public string UserDefined54 { get => fUserDefined54; set => SetPropertyValue(nameof(UserDefined54), ref fUserDefined54, value); }

        [PersistentAlias("fUserDefined55")]
        public string UserDefined55 { get => fUserDefined55; set => SetPropertyValue(nameof(UserDefined55), ref fUserDefined55, value); }

        [PersistentAlias("fUserDefined56")]
        public string UserDefined56 { get => fUserDefined56; set => SetPropertyValue(nameof(UserDefined56), ref fUserDefined56, value); }

        [PersistentAlias("fUserDefined57")]
        public string UserDefined57 { get => fUserDefined57; set => SetPropertyValue(nameof(UserDefined57), ref fUserDefined57, value); }

        [PersistentAlias("fUserDefined58")]
        public string UserDefined58 { get => fUserDefined58; set => SetPropertyValue(nameof(UserDefined58), ref fUserDefined58, value); }

        [PersistentAlias("fUserDefined59")]
        public string UserDefined59 { get => fUserDefined59; set => SetPropertyValue(nameof(UserDefined59), ref fUserDefined59, value); }

        [PersistentAlias("fUserDefined60")]
        public string UserDefined60 { get => fUserDefined60; set => SetPropertyValue(nameof(UserDefined60), ref fUserDefined60, value); }

        [PersistentAlias("fUserDefined61")]
        public string UserDefined61 { get => fUserDefined61; set => SetPropertyValue(nameof(UserDefined61), ref fUserDefined61, value); }

        [PersistentAlias("fUserDefined62")]
        public string UserDefined62 { get => fUserDefined62; set => SetPropertyValue(nameof(UserDefined62), ref fUserDefined62, value); }

        [PersistentAlias("fUserDefined63")]
        public string UserDefined63 { get => fUserDefined63; set => SetPropertyValue(nameof(UserDefined63), ref fUserDefined63, value); }

        [PersistentAlias("fUserDefined64")]
        public string UserDefined64 { get => fUserDefined64; set => SetPropertyValue(nameof(UserDefined64), ref fUserDefined64, value); }

        [PersistentAlias("fUserDefined65")]
        public string UserDefined65 { get => fUserDefined65; set => SetPropertyValue(nameof(UserDefined65), ref fUserDefined65, value); }

        [PersistentAlias("fUserDefined66")]
        public string UserDefined66 { get => fUserDefined66; set => SetPropertyValue(nameof(UserDefined66), ref fUserDefined66, value); }

        [PersistentAlias("fUserDefined67")]
        public string UserDefined67 { get => fUserDefined67; set => SetPropertyValue(nameof(UserDefined67), ref fUserDefined67, value); }

        [PersistentAlias("fUserDefined68")]
        public string UserDefined68 { get => fUserDefined68; set => SetPropertyValue(nameof(UserDefined68), ref fUserDefined68, value); }

        [PersistentAlias("fUserDefined69")]
        public string UserDefined69 { get => fUserDefined69; set => SetPropertyValue(nameof(UserDefined69), ref fUserDefined69, value); }

        [PersistentAlias("fUserDefined70")]
        public string UserDefined70 { get => fUserDefined70; set => SetPropertyValue(nameof(UserDefined70), ref fUserDefined70, value); }

        [PersistentAlias("fUserDefined71")]
        public string UserDefined71 { get => fUserDefined71; set => SetPropertyValue(nameof(UserDefined71), ref fUserDefined71, value); }

        [PersistentAlias("fUserDefined72")]
        public string UserDefined72 { get => fUserDefined72; set => SetPropertyValue(nameof(UserDefined72), ref fUserDefined72, value); }

        [PersistentAlias("fUserDefined73")]
        public string UserDefined73 { get => fUserDefined73; set => SetPropertyValue(nameof(UserDefined73), ref fUserDefined73, value); }

        [PersistentAlias("fUserDefined74")]
        public string UserDefined74 { get => fUserDefined74; set => SetPropertyValue(nameof(UserDefined74), ref fUserDefined74, value); }

        [PersistentAlias("fUserDefined75")]
        public string UserDefined75 { get => fUserDefined75; set => SetPropertyValue(nameof(UserDefined75), ref fUserDefined75, value); }

        [PersistentAlias("fUserDefined76")]
        public string UserDefined76 { get => fUserDefined76; set => SetPropertyValue(nameof(UserDefined76), ref fUserDefined76, value); }

        [PersistentAlias("fUserDefined77")]
        public string UserDefined77 { get => fUserDefined77; set => SetPropertyValue(nameof(UserDefined77), ref fUserDefined77, value); }

        [PersistentAlias("fUserDefined78")]
        public string UserDefined78 { get => fUserDefined78; set => SetPropertyValue(nameof(UserDefined78), ref fUserDefined78, value); }

        [PersistentAlias("fUserDefined79")]
        public string UserDefined79 { get => fUserDefined79; set => SetPropertyValue(nameof(UserDefined79), ref fUserDefined79, value); }

        [PersistentAlias("fUserDefined80")]
        public string UserDefined80 { get => fUserDefined80; set => SetPropertyValue(nameof(UserDefined80), ref fUserDefined80, value); }

        [PersistentAlias("fUserDefined81")]
        public string UserDefined81 { get => fUserDefined81; set => SetPropertyValue(nameof(UserDefined81), ref fUserDefined81, value); }

        [PersistentAlias("fUserDefined82")]
        public string UserDefined82 { get => fUserDefined82; set => SetPropertyValue(nameof(UserDefined82), ref fUserDefined82, value); }

        [PersistentAlias("fUserDefined83")]
        public string UserDefined83 { get => fUserDefined83; set => SetPropertyValue(nameof(UserDefined83), ref fUserDefined83, value); }

        [PersistentAlias("fUserDefined84")]
        public string UserDefined84 { get => fUserDefined84; set => SetPropertyValue(nameof(UserDefined84), ref fUserDefined84, value); }

        [PersistentAlias("fUserDefined85")]
        public string UserDefined85 { get => fUserDefined85; set => SetPropertyValue(nameof(UserDefined85), ref fUserDefined85, value); }

        [PersistentAlias("fUserDefined86")]
        public string UserDefined86 { get => fUserDefined86; set => SetPropertyValue(nameof(UserDefined86), ref fUserDefined86, value); }

        [PersistentAlias("fUserDefined87")]
        public string UserDefined87 { get => fUserDefined87; set => SetPropertyValue(nameof(UserDefined87), ref fUserDefined87, value); }

        [PersistentAlias("fUserDefined88")]
        public string UserDefined88 { get => fUserDefined88; set => SetPropertyValue(nameof(UserDefined88), ref fUserDefined88, value); }

        [PersistentAlias("fUserDefined89")]
        public string UserDefined89 { get => fUserDefined89; set => SetPropertyValue(nameof(UserDefined89), ref fUserDefined89, value); }

        [PersistentAlias("fUserDefined90")]
        public string UserDefined90 { get => fUserDefined90; set => SetPropertyValue(nameof(UserDefined90), ref fUserDefined90, value); }

        [PersistentAlias("fUserDefined91")]
        public string UserDefined91 { get => fUserDefined91; set => SetPropertyValue(nameof(UserDefined91), ref fUserDefined91, value); }

        [PersistentAlias("fUserDefined92")]
        public string UserDefined92 { get => fUserDefined92; set => SetPropertyValue(nameof(UserDefined92), ref fUserDefined92, value); }

        [PersistentAlias("fUserDefined93")]
        public string UserDefined93 { get => fUserDefined93; set => SetPropertyValue(nameof(UserDefined93), ref fUserDefined93, value); }

        [PersistentAlias("fUserDefined94")]
        public string UserDefined94 { get => fUserDefined94; set => SetPropertyValue(nameof(UserDefined94), ref fUserDefined94, value); }

        [PersistentAlias("fUserDefined95")]
        public string UserDefined95 { get => fUserDefined95; set => SetPropertyValue(nameof(UserDefined95), ref fUserDefined95, value); }

        [PersistentAlias("fUserDefined96")]
        public string UserDefined96 { get => fUserDefined96; set => SetPropertyValue(nameof(UserDefined96), ref fUserDefined96, value); }

        [PersistentAlias("fUserDefined97")]
        public string UserDefined97 { get => fUserDefined97; set => SetPropertyValue(nameof(UserDefined97), ref fUserDefined97, value); }

        [PersistentAlias("fUserDefined98")]
        public string UserDefined98 { get => fUserDefined98; set => SetPropertyValue(nameof(UserDefined98), ref fUserDefined98, value); }

        [PersistentAlias("fUserDefined99")]
        public string UserDefined99 { get => fUserDefined99; set => SetPropertyValue(nameof(UserDefined99), ref fUserDefined99, value); }

        /// <summary>
        /// The hundred properties fix the range: a name such as UserDefined101 names no member of
        /// this class.
        /// </summary>
        [PersistentAlias("fUserDefined100")]
        public string UserDefined100 { get => fUserDefined100; set => SetPropertyValue(nameof(UserDefined100), ref fUserDefined100, value); }

        /// <summary>
        /// ImportDate is writable like the text columns; in this class, only its setter and
        /// TransferFields assign it.
        /// </summary>
        [PersistentAlias("fImportDate")]
        public DateTime ImportDate { get => fImportDate; set => SetPropertyValue(nameof(ImportDate), ref fImportDate, value); }

        /// <summary>
        /// The setter is internal, so code outside this assembly can read the owning standard but
        /// cannot move the article to another one; ResolveReferences uses this setter.
        /// </summary>
        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Attribute links that point at this article; the association name must match the
        /// reference on AttributeArticle. ValidateDelete reads this collection.
        /// </summary>
        [Association("Article-AttributeArticle")]
        public XPCollection<AttributeArticle> ArticleAttributes => GetCollection<AttributeArticle>(nameof(ArticleAttributes));

        /// <summary>
        /// Hands the XPO collection out as a sequence of the interface type, so callers using
        /// IArticle only enumerate it.
        /// </summary>
        IEnumerable<IAttributeArticle> IArticle.ArticleAttributes => ArticleAttributes;
        /// <summary>Sets the article field of the given name (an article setting's field name).</summary>
        public void SetArticleValue(string fieldName, string value) => SetPropertyValue(fieldName, value);

        /// <summary>
        /// Creates an empty article in this article's own session as the destination; this class
        /// copies no attribute links into it.
        /// </summary>
        public ICopyable Copy() => Copy(new Article(Session));

        /// <summary>Copies the fields of this article into destination, another article.</summary>
        public ICopyable Copy(ICopyable destination)
        {
            // Opens a transfer session in copy mode for this article and disposes it once the
            // fields are written. A destination that is not an Article throws InvalidCastException
            // before any field is copied.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (Article)destination, info);
            // Returns the same object it was given, now filled, so Copy() can hand back its new
            // article directly.
            return destination;
        }
        /// <summary>
        /// The definition id and GlobalId are the same value for an article.
        /// </summary>
        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// An article without a company standard gives Guid.Empty here instead of throwing.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        /// <summary>
        /// Returns null when no standard is set; otherwise the standard itself is the owner.
        /// </summary>
        public ILinkedOwner GetOwner() => CompanyStandard;
        /// <summary>
        /// Any attribute link blocks the delete with the in-use message from the message catalogue;
        /// only with no links does the base class decide.
        /// </summary>
        public override string ValidateDelete() => ArticleAttributes.Any() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        /// <summary>
        /// Nothing: a used article is removed once the user answers the screen's own question about its uses
        /// (ArticleController.DoAllowDelete).
        /// </summary>
        public string ValidateRemove() => string.Empty;

        /// <summary>
        /// Removal is XPO's Delete on this object in its own session.
        /// </summary>
        public void Remove() => Delete();

        /// <summary>
        /// The same standard as the public property, typed as the interface.
        /// </summary>
        ICompanyStandard IArticle.CompanyStandard => CompanyStandard;

        /// <summary>
        /// Copies every column field directly, bypassing the property setters, so no property
        /// change is raised per field; the base class copies its own fields first.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            // Both casts throw InvalidCastException if either object is not an Article.
            var from = (Article)source;
            var to = (Article)copy;
            // Strings are immutable, so the copy may share the source's instances; a later edit of
            // one article replaces only its own reference.
            to.fArticle_number = from.fArticle_number;
            to.fType_number = from.fType_number;
            to.fDescription1 = from.fDescription1;
            to.fDescription2 = from.fDescription2;
            to.fDescription3 = from.fDescription3;
            to.fManufacturer_code = from.fManufacturer_code;
            to.fManufacturer_name = from.fManufacturer_name;
            to.fRemark1 = from.fRemark1;
            to.fRemark2 = from.fRemark2;
            to.fOrder_number = from.fOrder_number;
            to.fProduct_group = from.fProduct_group;
            to.fEAN_code = from.fEAN_code;
            to.fSupplier_code = from.fSupplier_code;
            to.fSupplier_name = from.fSupplier_name;
            to.fSpare_part_factor = from.fSpare_part_factor;
            // The external reference is copied too, so after a copy two articles carry the same
            // value.
            to.fExternalRefId = from.fExternalRefId;
            to.fUserName = from.fUserName;
            // The hundred user-defined values follow in order; this list must name each field
            // exactly once for a copy to carry all of them.
            to.fUserDefined1 = from.fUserDefined1;
            to.fUserDefined2 = from.fUserDefined2;
            to.fUserDefined3 = from.fUserDefined3;
            to.fUserDefined4 = from.fUserDefined4;
            to.fUserDefined5 = from.fUserDefined5;
            to.fUserDefined6 = from.fUserDefined6;
            to.fUserDefined7 = from.fUserDefined7;
            to.fUserDefined8 = from.fUserDefined8;
            to.fUserDefined9 = from.fUserDefined9;
            to.fUserDefined10 = from.fUserDefined10;
            to.fUserDefined11 = from.fUserDefined11;
            to.fUserDefined12 = from.fUserDefined12;
            to.fUserDefined13 = from.fUserDefined13;
            to.fUserDefined14 = from.fUserDefined14;
            to.fUserDefined15 = from.fUserDefined15;
            to.fUserDefined16 = from.fUserDefined16;
            to.fUserDefined17 = from.fUserDefined17;
            to.fUserDefined18 = from.fUserDefined18;
            to.fUserDefined19 = from.fUserDefined19;
            to.fUserDefined20 = from.fUserDefined20;
            to.fUserDefined21 = from.fUserDefined21;
            to.fUserDefined22 = from.fUserDefined22;
            to.fUserDefined23 = from.fUserDefined23;
            to.fUserDefined24 = from.fUserDefined24;
            to.fUserDefined25 = from.fUserDefined25;
            to.fUserDefined26 = from.fUserDefined26;
            to.fUserDefined27 = from.fUserDefined27;
            to.fUserDefined28 = from.fUserDefined28;
            to.fUserDefined29 = from.fUserDefined29;
            to.fUserDefined30 = from.fUserDefined30;
            to.fUserDefined31 = from.fUserDefined31;
            to.fUserDefined32 = from.fUserDefined32;
            to.fUserDefined33 = from.fUserDefined33;
            to.fUserDefined34 = from.fUserDefined34;
            to.fUserDefined35 = from.fUserDefined35;
            to.fUserDefined36 = from.fUserDefined36;
            to.fUserDefined37 = from.fUserDefined37;
            to.fUserDefined38 = from.fUserDefined38;
            to.fUserDefined39 = from.fUserDefined39;
            to.fUserDefined40 = from.fUserDefined40;
            to.fUserDefined41 = from.fUserDefined41;
            to.fUserDefined42 = from.fUserDefined42;
            to.fUserDefined43 = from.fUserDefined43;
            to.fUserDefined44 = from.fUserDefined44;
            to.fUserDefined45 = from.fUserDefined45;
            to.fUserDefined46 = from.fUserDefined46;
            to.fUserDefined47 = from.fUserDefined47;
            to.fUserDefined48 = from.fUserDefined48;
            to.fUserDefined49 = from.fUserDefined49;
            to.fUserDefined50 = from.fUserDefined50;
            to.fUserDefined51 = from.fUserDefined51;
            to.fUserDefined52 = from.fUserDefined52;
            to.fUserDefined53 = from.fUserDefined53;
            to.fUserDefined54 = from.fUserDefined54;
            to.fUserDefined55 = from.fUserDefined55;
            to.fUserDefined56 = from.fUserDefined56;
            to.fUserDefined57 = from.fUserDefined57;
            to.fUserDefined58 = from.fUserDefined58;
            to.fUserDefined59 = from.fUserDefined59;
            to.fUserDefined60 = from.fUserDefined60;
            to.fUserDefined61 = from.fUserDefined61;
            to.fUserDefined62 = from.fUserDefined62;
            to.fUserDefined63 = from.fUserDefined63;
            to.fUserDefined64 = from.fUserDefined64;
            to.fUserDefined65 = from.fUserDefined65;
            to.fUserDefined66 = from.fUserDefined66;
            to.fUserDefined67 = from.fUserDefined67;
            to.fUserDefined68 = from.fUserDefined68;
            to.fUserDefined69 = from.fUserDefined69;
            to.fUserDefined70 = from.fUserDefined70;
            to.fUserDefined71 = from.fUserDefined71;
            to.fUserDefined72 = from.fUserDefined72;
            to.fUserDefined73 = from.fUserDefined73;
            to.fUserDefined74 = from.fUserDefined74;
            to.fUserDefined75 = from.fUserDefined75;
            to.fUserDefined76 = from.fUserDefined76;
            to.fUserDefined77 = from.fUserDefined77;
            to.fUserDefined78 = from.fUserDefined78;
            to.fUserDefined79 = from.fUserDefined79;
            to.fUserDefined80 = from.fUserDefined80;
            to.fUserDefined81 = from.fUserDefined81;
            to.fUserDefined82 = from.fUserDefined82;
            to.fUserDefined83 = from.fUserDefined83;
            to.fUserDefined84 = from.fUserDefined84;
            to.fUserDefined85 = from.fUserDefined85;
            to.fUserDefined86 = from.fUserDefined86;
            to.fUserDefined87 = from.fUserDefined87;
            to.fUserDefined88 = from.fUserDefined88;
            to.fUserDefined89 = from.fUserDefined89;
            to.fUserDefined90 = from.fUserDefined90;
            to.fUserDefined91 = from.fUserDefined91;
            to.fUserDefined92 = from.fUserDefined92;
            to.fUserDefined93 = from.fUserDefined93;
            to.fUserDefined94 = from.fUserDefined94;
            to.fUserDefined95 = from.fUserDefined95;
            to.fUserDefined96 = from.fUserDefined96;
            to.fUserDefined97 = from.fUserDefined97;
            to.fUserDefined98 = from.fUserDefined98;
            to.fUserDefined99 = from.fUserDefined99;
            to.fUserDefined100 = from.fUserDefined100;
            // Copied as a value, so the copy reports the source's import date, not the time of
            // copying.
            to.fImportDate = from.fImportDate;
            // The copy first points at the same company standard as its source; ResolveReferences
            // can replace that with the standard the transfer maps it to.
            to.fCompanyStandard = from.fCompanyStandard;
        }

        /// <summary>
        /// Runs the base resolution first, then maps the company standard through
        /// transferInfo.LookUpItem; an article without a standard skips the lookup.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Assigned through the property rather than the field, so XPO updates the association
            // and raises the change, unlike the raw field write in TransferFields.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
