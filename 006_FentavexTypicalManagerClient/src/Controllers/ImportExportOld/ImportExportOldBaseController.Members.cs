namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
	using System.Collections.Generic;

	using DevExpress.Xpo;

	public abstract partial class ImportExportOldBaseController<TContainer>
	{
		/// <summary>
		/// The unit of work of the running import: the preview and the rows read and change their objects in it.
		/// </summary>
		private NestedUnitOfWork fIsolatedUnitOfWork;

		private static List<string> GetSystemColumnNames() => new List<string>(Utils.ImportData.SystemColumnNames);

		/// <summary>
		/// The object with the given key as the running import's unit of work holds it; null when there is none.
		/// </summary>
		protected T GetEntityByOid<T>(int oid) => fIsolatedUnitOfWork.GetObjectByKey<T>(oid);
	}
}
