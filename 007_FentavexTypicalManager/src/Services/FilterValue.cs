/*
 * Pairs a caption with a field name, both fixed once the value is constructed.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal class FilterValue : IFilterValue
    {
        private readonly string caption;
        private readonly string fieldName;

        /// <summary>
        /// With one argument, the caption doubles as the field name, so both properties return the
        /// same string.
        /// </summary>
        internal FilterValue(string caption): this(caption, caption)
        {

        }

        internal FilterValue(string caption, string fieldName)
        {
            this.caption = caption;
            this.fieldName = fieldName;
        }

        public string Caption => caption;

        public string FieldName => fieldName;
    }
}
