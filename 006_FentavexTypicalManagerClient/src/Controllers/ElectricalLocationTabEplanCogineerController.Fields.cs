/*
 * Keeps the Cogineer generator and project-settings controller, plus a validator and an image
 * helper that are built on first Value access. The generator helper field, unlike the get-only
 * properties, can be reassigned after construction.
 */
using System;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ElectricalLocationTabEplanCogineerController
    {
        private CogineerGeneratorHelper fCogineerGeneratorHelper;

        private IElectricalGeneratorEplanCogineer ElectricalGeneratorEplanCogineer { get; }

        private IProjectSettingsCogineerController ProjectSettingsCogineerController { get; }

        private Lazy<ICogineerSettingsValidator> CogineerSettingsValidator { get; }

        private Lazy<ICogineerTypicalImageHelper> CogineerTypicalImageHelper { get; }
    }
}
