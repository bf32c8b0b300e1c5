/*
 * Process-wide access point for shared add-in services. A single AddInServices instance holds the
 * AutoCAD document manager and builds each service object on its first request. It caches each one
 * in a field, so every later read returns that same object.
 */
using Autodesk.AutoCAD.Windows;

namespace TypicalManager.AddIn;

internal sealed partial class AddInServices
{
    private static AddInServices instance;
    private readonly Autodesk.AutoCAD.ApplicationServices.DocumentCollection documentManager;
    private PaletteSet paletteSet;
    private Fentavex.TypicalManager.Api.Service.ApiElectricalService electricalService;
    private Fentavex.TypicalManager.Api.ApplicationService.ApiConnectionService connectionService;

    private AddInServices()
    {
        documentManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        InitializeComponents();
    }

    /// <summary>
    /// The first read constructs the instance, which captures the document manager and runs
    /// InitializeComponents; later reads return the stored object.
    /// </summary>
    public static AddInServices Instance
    {
        get
        {
            AddInServices result = instance;
            if (result == null)
            {
                instance = (result = new AddInServices());
            }

            return result;
        }
    }

    /// <summary>
    /// Same lazy caching, done with the null-coalescing operator.
    /// </summary>
    public UtilityService Utilities => utilities ?? (utilities = new UtilityService());

    public Fentavex.TypicalManager.Api.Service.ApiElectricalService ElectricalService
    {
        get
        {
            Fentavex.TypicalManager.Api.Service.ApiElectricalService result = electricalService;
            if (result == null)
            {
                // Assigns the field and the local in one expression, so the new service is both
                // cached and returned.
                result = (electricalService = new Fentavex.TypicalManager.Api.Service.ApiElectricalService());
            }

            return result;
        }
    }

    public Fentavex.TypicalManager.Api.ApplicationService.ApiConnectionService ConnectionService
    {
        get
        {
            Fentavex.TypicalManager.Api.ApplicationService.ApiConnectionService result = connectionService;
            if (result == null)
            {
                result = (connectionService = new Fentavex.TypicalManager.Api.ApplicationService.ApiConnectionService());
            }

            return result;
        }
    }
}
