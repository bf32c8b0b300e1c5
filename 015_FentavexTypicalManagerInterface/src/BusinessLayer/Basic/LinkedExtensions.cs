using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public static class LinkedExtensions
    {
        /// <summary>
        /// A list holding just this linked object.
        /// </summary>
        public static IList<ILinked> CreateList(this ILinked linked) => new List<ILinked> { linked };
    }
}
