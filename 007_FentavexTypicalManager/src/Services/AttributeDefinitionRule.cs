using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal class AttributeDefinitionRule : LinkStrategyBase
    {
        /// <summary>
        /// One list shared by every instance. It names five attribute kinds: text, numeric, select,
        /// look-up and article.
        /// </summary>
        private static readonly List<Type> attributeTypes = new List<Type>
        {
            typeof(AttributeText),
            typeof(AttributeNumeric),
            typeof(AttributeSelect),
            typeof(AttributeLookUp),
            typeof(AttributeArticle)
        };

        /// <summary>
        /// Ordered and detachable, and it shares its category message with PanelLocationRule.
        /// </summary>
        public override bool SequenceEnabled => true;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(1640);
        protected override string TypeLabel => ResourceStrings.GetMessage(17952);
    }
}
