/*
 * API view of an electrical location, copied from a business-layer location at construction: name,
 * description, GlobalId, sequence number, and a type label taken from its level. It holds child
 * locations and pages. The adders skip any child whose name is already present, and the getters
 * return sorted copies. Equality and hashing use the same four copied values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Utils;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Utils.Helpers;

namespace Fentavex.TypicalManager.Api.Electrical;

public sealed class ElectricalLocation : ElectricalBase, IEquatable<ElectricalLocation>
{
    #region Constructors

    public ElectricalLocation(BusinessLayer.BusinessObjects.ElectricalLocation electricalLocation)
    : base(electricalLocation.Level.ToString())
    {
        TmElectricalLocation = electricalLocation;
        Name = electricalLocation.Name;
        Description = electricalLocation.Description;
        Guid = electricalLocation.GlobalId;
        SequenceNumber = electricalLocation.SequenceNumber;
    }

    #endregion

    internal BusinessLayer.BusinessObjects.ElectricalLocation TmElectricalLocation { get; }
    /// <summary>
    /// Set by the parent's AddSubElectricalLocation; it stays null for a location that is never
    /// added to a parent.
    /// </summary>
    public ElectricalLocation TopLocation { get; private set; }

    #region Properties

    private readonly List<ElectricalLocation> fElectricalLocations = new();
    
    /// <summary>
    /// Each read sorts the children again and returns a new list, so changes to the returned list
    /// are not stored.
    /// </summary>
    public List<ElectricalPage> ElectricalPages => GetSortedElectricalPages();
    public List<ElectricalLocation> SubLocations => GetSortedSubLocations();

    private readonly List<ElectricalPage> fElectricalPages = new();

    /// <summary>
    /// Returns electrical pages sorted by SequenceNumber.
    /// </summary>
    private List<ElectricalPage> GetSortedElectricalPages()
    {
        return fElectricalPages.OrderBySequenceNumber().ToList();
    }

    /// <summary>
    /// Returns sub-locations sorted by SequenceNumber.
    /// </summary>
    private List<ElectricalLocation> GetSortedSubLocations()
    {
        return fElectricalLocations.OrderBySequenceNumber().ToList();
    }

    #endregion

    internal void AddSubElectricalLocation(ElectricalLocation electricalLocation)
    {
        // The parent is set before the duplicate check, so a location that is rejected because of
        // its name still points to this location as its TopLocation.
        electricalLocation.TopLocation = this;
        
        // Only the first child with a given name is kept. For example, adding two locations named
        // "A" keeps the first one.
        if (fElectricalLocations.All(x => x.Name != electricalLocation.Name))
        {
            fElectricalLocations.AddNotExists(electricalLocation);
        }
    }
    
    internal void AddElectricalPage(ElectricalPage electricalPage)
    {
        // A page whose name, which is its page number, is already present is ignored, and the
        // first page with that name stays.
        if (fElectricalPages.All(x => x.Name != electricalPage.Name))
        {
            fElectricalPages.Add(electricalPage);
        }
    }

    #region Equality
    
    public bool Equals(ElectricalLocation other)
    {
        if (other == null)
        {
            return false;
        }

        // TopLocation and the children are not compared, so two separate wrappers with the same
        // four values are equal.
        return Name == other.Name &&
               Description == other.Description &&
               Equals(Guid, other.Guid) &&
               SequenceNumber == other.SequenceNumber;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj))
            return true;
        // An exact type match is required before the typed comparison.
        if (obj.GetType() != GetType()) return false;
        return Equals(obj as ElectricalLocation);
    }

    public override int GetHashCode()
    {
        // Uses the same four fields as Equals, so equal locations hash alike. SequenceNumber has a
        // public setter, so changing it changes the hash of a location already stored in a
        // hash-based set.
        return HashHelper.GetHashCode(Name, Description, Guid, SequenceNumber);
    }

    #endregion
}
