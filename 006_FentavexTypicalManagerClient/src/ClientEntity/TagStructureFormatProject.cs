/*
 * Wraps a tag structure format with two project flags: Active, which can be changed later, and
 * IsUsedInProject, which is fixed at construction.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    class TagStructureFormatProject
    {
        public TagStructureFormatProject(TagStructureFormat format, bool active, bool isInuse)
        {
            TagStructureFormatFormat = format;
            Active = active;
            IsUsedInProject = isInuse;
        }

        public TagStructureFormat TagStructureFormatFormat { get; private set; }

        public bool Active { get; set; }

        /// <summary>
        /// Name, TagStructure, Separators and SequenceNumber read from the wrapped format on every
        /// access, so they follow later changes to it.
        /// </summary>
        public string Name
        {
            get { return this.TagStructureFormatFormat.Name; }
        }

        public string TagStructure
        {
            get { return this.TagStructureFormatFormat.TagStructure; }
        }

        public string Separators
        {
            get { return this.TagStructureFormatFormat.Separators; }
        }

        public int SequenceNumber
        {
            get { return this.TagStructureFormatFormat.SequenceNumber; }
        }

        public bool IsUsedInProject { get; private set; }
    }
}
