/*
 * Adds a second module field list alongside the inherited library module fields.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.Modules;

public interface IModuleElectricalDisplayFieldsBuilder : IModuleDisplayFieldsBuilder
{
    List<GridField> GetDisplayFieldsModules();
}
