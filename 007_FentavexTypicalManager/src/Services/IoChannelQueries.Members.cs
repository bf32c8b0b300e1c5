/*
 * Queries I/O formats and module I/O points through XPO collections loaded without criteria, so
 * each query filters every loaded object in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
	internal static partial class IoChannelQueries
	{
		/// <summary>
		/// The current service hub's unit of work, read anew on each access.
		/// </summary>
		private static Session CurrentSession => ContextAccessor<ServiceHub>.Current.DataService.UnitOfWork;

		/// <summary>
		/// The I/O format with the definition id in the given library.
		/// </summary>
		public static IoFormat LookupIdUsingLibrary(Guid definitionId, Guid rootLibraryId, Session session) =>
			definitionId == Guid.Empty ? null : new XPCollection<IoFormat>(session, (CriteriaOperator)null).FirstOrDefault(f => f.DefinitionId == definitionId && f.RootLibraryId == rootLibraryId);

		/// <summary>
		/// Searches the current session across all libraries and returns the first match; an empty
		/// id yields null without querying.
		/// </summary>
		public static IoFormat FindIoFormat(Guid definitionId) =>
			definitionId == Guid.Empty ? null : new XPCollection<IoFormat>(CurrentSession, (CriteriaOperator)null).FirstOrDefault(f => f.DefinitionId == definitionId);

		/// <summary>
		/// The other I/O points on the channel of this one.
		/// </summary>
		public static IEnumerable<IModuleIo> CollectModuleIos(ModuleIo moduleIo) =>
			moduleIo?.IoChannel == null ? Enumerable.Empty<IModuleIo>() : new XPCollection<ModuleIo>(moduleIo.Session, (CriteriaOperator)null).Where(m => m != moduleIo && m.IoChannel == moduleIo.IoChannel).ToList();
	}
}
