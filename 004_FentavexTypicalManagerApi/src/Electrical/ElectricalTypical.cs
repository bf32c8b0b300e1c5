/*
 * A typical node with a fixed type label, X and Y values, and a variable-value dictionary that
 * starts empty and is filled through its getter.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Api.Electrical;

public sealed class ElectricalTypical : ElectricalBase
{
    #region Properties

    public double XValue { get; internal set; }
    public double YValue { get; internal set; }
    public Dictionary<string, string> VariableValues { get; } = new();

    #endregion

    internal ElectricalTypical() : base("TypicalElectrical")
    {
    }
}
