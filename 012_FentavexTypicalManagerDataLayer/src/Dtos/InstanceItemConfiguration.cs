/*
 * Holds one project configuration, meaning its header values and a list of calculation items, and
 * exposes the items as a forward-only data reader with one row per item. The caller sets the user,
 * project, language and flag through SetContext and fills the list through Add or AddRange. A
 * reader consumer then calls Read and GetValue for each row. Every row repeats the
 * ProjectConfigurationCalculationId created in the constructor. When the list runs out, Read
 * rewinds to the start, so the same instance can be read again.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.DataLayer.Definition.Tables;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.DataLayer.Dtos
{
    /// <summary>
    /// A configuration of a project. This can be both the current configuration or an archived/transfered configuration.
    /// </summary>
    internal class InstanceItemConfiguration : BulkDataReader, IInstanceItemConfiguration
    {
        /// <summary>
        /// Position of the item the next Read will return; it is set back to 0 as soon as Read
        /// reports the end.
        /// </summary>
        private int fNextIndex;

        private readonly List<ProjectConfigurationCalculationItemDto> fItems =
            new List<ProjectConfigurationCalculationItemDto>();

        /// <summary>
        /// GetValue turns a column ordinal into a value by casting it to
        /// ProjectConfigurationCalculationItem, so the column order given here and the enum's
        /// numeric values must line up, or values land in the wrong columns.
        /// </summary>
        public InstanceItemConfiguration()
            : base(
                new BulkColumn(ProjectConfigurationCalculationItem.ProjectConfigurationCalculationId,
                    typeof(Guid)),
                new BulkColumn(ProjectConfigurationCalculationItem.InstanceProductId, typeof(Guid)),
                new BulkColumn(ProjectConfigurationCalculationItem.ProductModuleId, typeof(Guid?)),
                new BulkColumn(ProjectConfigurationCalculationItem.ProductAttributeId, typeof(Guid?)),
                new BulkColumn(ProjectConfigurationCalculationItem.ModuleTypicalId, typeof(Guid?)),
                new BulkColumn(ProjectConfigurationCalculationItem.IsSelected, typeof(bool)),
                new BulkColumn(ProjectConfigurationCalculationItem.IsConfigurationAttribute, typeof(bool)))
        {
            // CreatedOn uses local machine time, and the id and fingerprint are new for every
            // instance.
            CreatedOn = DateTime.Now;
            ProjectConfigurationCalculationId = Guid.NewGuid();
            Fingerprint = Guid.NewGuid();
        }

        /// <summary>
        /// The header setters are private, so this interface call is the only way to set these
        /// values, and it can be reached only through IInstanceItemConfiguration.
        /// </summary>
        void IInstanceItemConfiguration.SetContext(string userName, int projectId, Guid? languageGlobalId,
            bool attributesAreConfigurable)
        {
            CreatedByUser = userName;
            ProjectId = projectId;
            LanguageId = languageGlobalId;
            AttributesAreConfigurable = attributesAreConfigurable;
        }

        /// <summary>
        /// Appends after any items already held and does no duplicate check; List.AddRange throws
        /// ArgumentNullException for a null list.
        /// </summary>
        void IInstanceItemConfiguration.AddRange(List<ProjectConfigurationCalculationItemDto> items)
        {
            fItems.AddRange(items);
        }

        void IInstanceItemConfiguration.Add(ProjectConfigurationCalculationItemDto item)
        {
            fItems.Add(item);
        }

        public Guid ProjectConfigurationCalculationId { get; }
        public DateTime CreatedOn { get; }
        public int ProjectId { get; private set; }
        public Guid? LanguageId { get; private set; }
        public string CreatedByUser { get; private set; }
        public Guid Fingerprint { get; }
        public bool AttributesAreConfigurable { get; private set; }

        public List<ProjectConfigurationCalculationItemDto> Items => fItems;

        #region DataReader
        /// <summary>
        /// Reports the full item count whatever the current read position is.
        /// </summary>
        public override int RecordsAffected
        {
            get
            {
                return fItems.Count;
            }
        }
        public override object this[int i]
        {
            get { return GetValue(i); }
        }
        public override void Dispose()
        {
        }
        public override void Close()
        {
        }
        public override bool NextResult()
        {
            return false;
        }

        /// <summary>
        /// With two items, the first and second calls return true and expose items 0 and 1; the
        /// third call returns false and resets the index, so a fourth call starts again at item 0.
        /// </summary>
        public override bool Read()
        {
            if (fNextIndex >= fItems.Count)
            {
                fNextIndex = 0;
                return false;
            }
            ReadRecord = fItems[fNextIndex];
            NextResult();
            fNextIndex++;
            return true;			
        }

        /// <summary>
        /// Current row for GetValue. It stays null until Read first returns true, so every column
        /// but the first needs a successful Read before it is fetched.
        /// </summary>
        private ProjectConfigurationCalculationItemDto ReadRecord
        {
            get; set;
        }
        public override object GetValue(int i)
        {
            switch ((ProjectConfigurationCalculationItem)i)
            {
                // This value comes from the configuration and not the item, so it is the same on
                // every row.
                case ProjectConfigurationCalculationItem.ProjectConfigurationCalculationId:
                    return ProjectConfigurationCalculationId;
                case ProjectConfigurationCalculationItem.InstanceProductId:
                    return ReadRecord.InstanceProductId;
                case ProjectConfigurationCalculationItem.ProductModuleId:
                    return ReadRecord.ProductModuleId;
                case ProjectConfigurationCalculationItem.ProductAttributeId:
                    return ReadRecord.ProductAttributeId;
                case ProjectConfigurationCalculationItem.ModuleTypicalId:
                    return ReadRecord.ModuleTypicalId;
                case ProjectConfigurationCalculationItem.IsSelected:
                    return ReadRecord.IsSelected;
                case ProjectConfigurationCalculationItem.IsConfigurationAttribute:
                    return ReadRecord.IsConfigurationAttribute;
                // Any ordinal outside the seven columns set in the constructor ends up here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(ProjectConfigurationCalculationItem), i, null);
            }
        }
        #endregion
    }
}
