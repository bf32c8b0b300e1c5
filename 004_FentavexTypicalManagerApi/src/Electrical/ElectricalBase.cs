/*
 * Shared base for the API's electrical tree nodes. It holds a type label fixed at construction,
 * and a name, description and Guid that only this assembly can set. SequenceNumber has a public
 * setter and is the value the ordering helpers sort by.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Api.Electrical;

public abstract class ElectricalBase : IOrderedElement
{
    #region Constructors

    protected ElectricalBase(string typeDisplay)
    {
        TypeDisplay = typeDisplay;
    }

    #endregion

    #region Properties

    public string TypeDisplay { get; }

    public string Name { get; internal set; }
    public string Description { get; internal set; }
    public Guid Guid { get; internal set; }
    
    public int SequenceNumber { get; set; }
    #endregion
}
