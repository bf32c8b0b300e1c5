/*
 * Formats commit log entries. A changed object is logged under its reference and runtime type,
 * with its changed member names joined by commas. A rejected object is logged under a fixed
 * resource message with the caller's reason.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
	internal partial class CommitChangesLogger : ICommitChangesLogService
	{
		public void ChangedObject(IFentavexBase changedObject)
		{
			string reference = GetReference(changedObject);
			var changedClazz = changedObject.GetType();
			// The cast throws InvalidCastException when the object is not a FentavexBase.
			var lol = "Changed Fields: " + String.Join(", ", ((FentavexBase)changedObject).ChangedMembers);
			Log(reference, changedClazz, lol);
		}

		public void RejectedObject(object rejectedObject, string message)
		{
			// rejectedObject must not be null, since GetType on null throws
			// NullReferenceException.
			Log(ResourceStrings.GetMessage(17191), rejectedObject.GetType(), message);
		}
	}
}
