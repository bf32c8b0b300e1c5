/*
 * Describes one upgrade step: the version it starts from, the version it reaches, the script
 * string passed as path, and callbacks to run with the step. The params overloads pick the list by
 * the callback's parameter type. An Action<CompanyStandard> goes into UpdateCompanyStandardMethods
 * and an Action<TypicalManagerDatabase> into UpdateDatabaseMethods. A step built with the
 * three-argument constructor leaves both lists empty.
 */
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;

internal class TmUpdate
{
    public List<Action<CompanyStandard>> UpdateCompanyStandardMethods { get; } = new();
    public List<Action<TypicalManagerDatabase>> UpdateDatabaseMethods { get; } = new();

    public TmUpdate(Version from, Version to, string path)
    {
        FromVersion = from;
        ToVersion = to;
        SqlUpdateScript = path;
    }

    public TmUpdate(Version from, Version to, string path, params Action<CompanyStandard>[] updateMethods) : this(from, to, path)
    {
        // An explicit null array leaves the list empty. Both lists are get-only and created once,
        // so callbacks are added to them rather than replacing them.
        if (updateMethods != null)
        {
            foreach (var method in updateMethods)
            {
                UpdateCompanyStandardMethods.Add(method);
            }
        }
    }
    public TmUpdate(Version from, Version to, string path, params Action<TypicalManagerDatabase>[] updateMethods) : this(from, to, path)
    {
        if (updateMethods != null)
        {
            foreach (var method in updateMethods)
            {
                UpdateDatabaseMethods.Add(method);
            }
        }
    }

    public Version FromVersion { get; }
    public Version ToVersion { get; }
    public string SqlUpdateScript { get; }

    public override string ToString()
    {
        return string.Format("{0} -> {1}", FromVersion, ToVersion);
    }
}
