/*
 * Read-only view of a database's name, version, configuration state, user list and version status.
 * TypicalManagerDatabase implements it and computes Users and DatabaseVersionStatus lazily.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IDatabaseInformation
	{
		string Name { get; }
		Version Version { get; }
		string ConfigurationStatus { get; }
		int DatabaseId { get; }
		bool ConfigurationOptimizeRequired { get;}
		BindingList<IUser> Users { get; }
		DatabaseVersionStatus DatabaseVersionStatus { get; }
	}
}
