using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// The kinds of element an I/O address configuration is made of (every IoFormatConfigType but None), listed to drag onto a configuration.
    /// </summary>
    internal static class IoFormatConfigTypesService
    {
        public static IList GetAllIoFormatConfigTypes() => Enum.GetValues(typeof(IoFormatConfigType)).Cast<IoFormatConfigType>()
            .Where(type => type != IoFormatConfigType.None)
            .Select(type => new BusinessLayer.DataTransferObjects.IoFormatConfigTypeDto(type)).ToList();
    }
}
