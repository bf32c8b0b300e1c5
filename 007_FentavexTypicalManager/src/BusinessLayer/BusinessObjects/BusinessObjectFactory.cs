using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// Creates the project products, whose constructors are internal, for the project structure screen.
	/// </summary>
	public static class BusinessObjectFactory
	{
		/// <summary>
		/// A new product of the owner (a project for a root product, else the parent product), with its own tag, at the
		/// given sequence number; the siblings from that number on move one down.
		/// </summary>
		public static ProjectProduct CreateProjectProduct(Session session, ILinkedOwner owner, int sequenceNumber)
		{
			var parent = owner as ProjectProduct;
			var project = parent?.Project ?? (Project)owner;
			foreach (var sibling in (parent?.Children ?? project.RootProjectProducts).Where(x => x.SequenceNumber >= sequenceNumber).ToList())
				sibling.SetSequenceNumber(sibling.SequenceNumber + 1);
			var projectProduct = new ProjectProduct(session) { Project = project };
			projectProduct.Tag = new Tag(session, projectProduct);
			projectProduct.SetSequenceNumber(sequenceNumber);
			projectProduct.AttachToParent(parent);
			return projectProduct;
		}

		public static IEnumerable<IProjectProduct> GetChildren(IProjectProduct projectProduct) => projectProduct.Children;

		/// <summary>
		/// The product and the products below it.
		/// </summary>
		public static IEnumerable<ILinked> Linkables(this ProjectProduct projectProduct) => new[] { projectProduct }.Traverse(x => x.Children);
	}
}
