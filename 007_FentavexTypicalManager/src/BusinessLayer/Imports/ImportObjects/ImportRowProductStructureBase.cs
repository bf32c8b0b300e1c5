using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// One sheet row of a product-structure import: a cell element per known column, the rest kept as unknown values.
    /// </summary>
    public abstract class ImportRowProductStructureBase<T> where T : IProductStructureBase
    {
        protected ImportRowProductStructureBase(int rowIndex)
        {
            RowIndex = rowIndex;
        }

        public int RowIndex { get; }

        public ImportElementBase ImportStructureId { get; set; }

        public ImportElementBase ImportStructureCode { get; set; }

        public ImportElementBase ImportTagId { get; set; }

        public ImportElementBase ImportTagCode { get; set; }

        public ImportElementBase ImportTagCodeDescription { get; set; }

        public ImportElementBase ImportTagCodeDescriptionExtra { get; set; }

        public ImportElementBase ImportTagStructureFormat { get; set; }

        public ImportElementBase ImportProduct { get; set; }

        public ImportElementBase ImportProductName { get; set; }

        public ImportElementBase ImportProductNameExtra { get; set; }

        public List<ImportElementBase> ImportUnknownValues { get; } = new List<ImportElementBase>();

        internal T Item { get; set; }

        /// <summary>
        /// Every element of the row that the sheet filled, known columns first.
        /// </summary>
        public virtual IEnumerable<ImportElementBase> Elements
            => new[] { ImportStructureId, ImportStructureCode, ImportTagId, ImportTagCode, ImportTagCodeDescription, ImportTagCodeDescriptionExtra, ImportTagStructureFormat, ImportProduct, ImportProductName, ImportProductNameExtra }.Where(e => e != null);

        /// <summary>
        /// A row is wrong as soon as one of its elements is; otherwise unknown as soon as one is.
        /// </summary>
        public ImportValueStatus Status
            => Elements.Any(e => e.Status == ImportValueStatus.WrongValue) ? ImportValueStatus.WrongValue
                : Elements.Any(e => e.Status == ImportValueStatus.Unknown) ? ImportValueStatus.Unknown
                : Elements.Any(e => e.Status == ImportValueStatus.ChangedValue) ? ImportValueStatus.ChangedValue : ImportValueStatus.OK;
    }
}
