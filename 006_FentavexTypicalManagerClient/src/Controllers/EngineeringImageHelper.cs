/*
 * Gets the image for a module type by mapping the type to a display-string key and asking the
 * IImageService from ServiceLocator for that key. Types absent from the map throw
 * NotSupportedException instead of returning no image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
{
    class EngineeringImageHelper
    {
        public EngineeringImageHelper() { }

        #region Method

        /// <summary>
        /// For example, ModuleType.TemplateScada resolves through the key "Template scada".
        /// </summary>
        internal Image GetImageForModuleType(ModuleType moduleType)
        {
            if (ModuleTypeImageDictionary.TryGetValue(moduleType, out string key))
            {
                var imageService = ServiceLocator.Get<IImageService>();
                return imageService.GetImageByTypeDisplayString(key);
            }
            else
            {
                throw new NotSupportedException(nameof(ModuleType));
            }
        }
        #endregion Method

        /// <summary>
        /// Builds a new dictionary on every access. The keys for the template types contain spaces
        /// and must match the image service's display strings exactly.
        /// </summary>
        private Dictionary<ModuleType, string> ModuleTypeImageDictionary => new Dictionary<ModuleType, string>()
        {
            {ModuleType.ProductModule, "Product" },
            {ModuleType.IoModule, "Io" },
            {ModuleType.DocumentModule, "Document" },
            {ModuleType.Logical, "Logical" },
            {ModuleType.Scada, "Scada" },
            {ModuleType.Electrical, "Electrical" },
            {ModuleType.DocumentTypeModule, "DocumentTypical" },
            {ModuleType.TemplateLogical, "Template logical" },
            {ModuleType.TemplateScada, "Template scada" },
            {ModuleType.TemplateElectrical, "Template electrical" }
        };
    }
}
