using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// One sheet row of a project-structure import and the project product it was matched to.
    /// </summary>
    public class ImportRowProjectStructure : ImportRowProductStructureBase<IProjectProduct>
    {
        public ImportRowProjectStructure(int rowIndex) : base(rowIndex)
        {
        }

        public ImportElementBase ImportRefId { get; set; }

        public ImportElementBase ImportExternalRefId { get; set; }

        public ImportElementBase ImportPanel { get; set; }

        public ImportElementObsolete ImportElementObsolete
        {
            get => fImportElementObsolete;
            set
            {
                fImportElementObsolete = value;
                if (value != null)
                {
                    value.ImportRow = this;
                }
            }
        }

        private ImportElementObsolete fImportElementObsolete;

        /// <summary>
        /// The row's attribute cells, one per attribute column.
        /// </summary>
        public List<ImportElementAttribute> ImportAttributeBases { get; } = new List<ImportElementAttribute>();

        /// <summary>
        /// The date the row's product was last imported.
        /// </summary>
        public ImportElementDate importElementDate { get; set; }

        /// <summary>
        /// The cells of the configuration columns, which the export names "Configuration::…".
        /// </summary>
        public IEnumerable<ImportElementBase> GetConfigurationAttributes()
            => ImportUnknownValues.Where(e => e.ColumnName != null && e.ColumnName.StartsWith("Configuration::"));

        public IProjectProduct ProjectProduct
        {
            get => Item;
            set => Item = value;
        }

        public override IEnumerable<ImportElementBase> Elements
            => base.Elements.Concat(new[] { ImportRefId, ImportExternalRefId, ImportPanel }.Where(e => e != null));
    }
}
