/*
 * Copies persistent attributes by calling each one's own constructor that takes a session, the
 * source and transfer info. Also finds root attributes by definition id or by name, loading
 * unfiltered XPO collections and searching them in memory. All the copy aliases end in the same
 * reflective call, and all the Find aliases end in the definition lookup.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Copies attributes through their copy constructors and finds the root definition of an attribute.
	/// </summary>
	internal static class AttributeCopier
	{
		/// <summary>
		/// Builds the copy from the runtime type, so a subclass copies as itself. The constructor
		/// may be non-public, but a type without a (Session, source, transfer info) constructor
		/// makes Activator throw. A null source returns null.
		/// </summary>
		public static AttributeBase CopyAttribute(Session session, AttributeBase source, ITransferInfo transferInfo) =>
			source == null ? null : (AttributeBase)Activator.CreateInstance(source.GetType(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { session, source, transferInfo }, null);

		/// <summary>
		/// The cast lets an interface reference through. A null stays null, but an object that is
		/// not an AttributeBase throws InvalidCastException.
		/// </summary>
		public static AttributeBase CopyAttribute(Session session, IAttributeBase source, ITransferInfo transferInfo) => CopyAttribute(session, (AttributeBase)source, transferInfo);

		public static AttributeBase Copy(Session session, AttributeBase source, ITransferInfo transferInfo) => CopyAttribute(session, source, transferInfo);

		public static AttributeBase CreateCopy(Session session, AttributeBase source, ITransferInfo transferInfo) => CopyAttribute(session, source, transferInfo);

		/// <summary>
		/// True when a relation takes its value from this attribute.
		/// </summary>
		public static bool HasRelation_As_ValueOwner(AttributeBase attribute) =>
			new XPCollection<AttributeRelation>(attribute.Session, (CriteriaOperator)null).Any(e => e.ValueAttribute == attribute);

		/// <summary>
		/// Loads every attribute of the session and filters it on the client. Guid.Empty as
		/// rootLibraryId matches any library, and when several roots match, the first one
		/// enumerated wins.
		/// </summary>
		public static IAttributeBase LookUpAttributeBase(Guid definitionId, Session session, Guid rootLibraryId) =>
			new XPCollection<AttributeBase>(session, (CriteriaOperator)null).FirstOrDefault(e => e.IsRoot && e.DefinitionId == definitionId && (rootLibraryId == Guid.Empty || e.RootLibraryId == rootLibraryId));

		/// <summary>
		/// Searches the default XPO session, not a session passed in.
		/// </summary>
		public static IAttributeBase LookUpAttributeBase(string name) =>
			new XPCollection<AttributeBase>(XpoDefault.Session, (CriteriaOperator)null).FirstOrDefault(e => e.IsRoot && e.Name == name);

		/// <summary>
		/// The as cast gives null when the attribute found is not an AttributeBase.
		/// </summary>
		public static AttributeBase FindPanelAttribute(Guid definitionId, Session session, Guid rootLibraryId) => LookUpAttributeBase(definitionId, session, rootLibraryId) as AttributeBase;

		public static IAttributeBase FindProductAttribute(Guid definitionId, Session session, Guid rootLibraryId) => LookUpAttributeBase(definitionId, session, rootLibraryId);

		public static AttributeBase FindProjectAttribute(Guid definitionId, Session session, Guid rootLibraryId) => LookUpAttributeBase(definitionId, session, rootLibraryId) as AttributeBase;

		public static IAttributeBase CountryDependentAttributeById(Guid definitionId, Session session, Guid rootLibraryId) => LookUpAttributeBase(definitionId, session, rootLibraryId);
	}
}
