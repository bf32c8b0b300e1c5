using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// The products placed in the active project, each over its stored data entity.
	/// </summary>
	internal partial class InstanceProductService
	{
		public IEnumerable<IInstanceProduct> GetInstanceProductsOfActiveProject()
		{
			var project = serviceContainer.DataContext.Project as Project;
			if (project == null)
				return Enumerable.Empty<IInstanceProduct>();
			return new XPCollection<InstanceProductDE>(PersistentCriteriaEvaluationBehavior.InTransaction, SessionUnitOfWork, CriteriaOperator.Parse("Project = ?", project))
				.Select(dataEntity => (IInstanceProduct)new InstanceProduct(dataEntity.Product, dataEntity))
				.ToList();
		}

		/// <summary>
		/// Null when no product of that id is stored.
		/// </summary>
		public IInstanceProduct GetXpoProduct(Guid productId)
		{
			var dataEntity = SessionUnitOfWork.FindObject<InstanceProductDE>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("GlobalId = ?", productId));
			return dataEntity == null ? null : new InstanceProduct(dataEntity.Product, dataEntity);
		}
	}
}
