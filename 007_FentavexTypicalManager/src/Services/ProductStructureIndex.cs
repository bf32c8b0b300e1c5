/*
 * Holds project products in a dictionary by string key, next to two key lists and a read-only key
 * list.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal class ProductStructureIndex
    {
        private Dictionary<string, IProjectProduct> productsByKey;
        private List<string> primaryKeys;
        private List<string> secondaryKeys;
        private IReadOnlyList<string> keyList;

        /// <summary>
        /// Because the constructor is private, other classes cannot create instances with new.
        /// </summary>
        private ProductStructureIndex()
        {
        }
    }
}
