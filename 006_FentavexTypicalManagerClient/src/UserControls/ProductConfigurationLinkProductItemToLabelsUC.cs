/*
 * Lists the given configuration elements in a checked list box, one line per element showing its
 * attribute definition name and its value as text. It reports the global ids of the ticked lines.
 * The element list is copied once in the constructor, and that copy is never changed, so list box
 * positions and element positions stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The labels (configuration elements) a product item can be linked to, each with a tick; SelectedElements are the ticked ones.
    /// </summary>
    public class ProductConfigurationLinkProductItemToLabelsUC : BaseUC, IProductConfigurationLinkProductItemToLabelsUC
    {
        private readonly CheckedListBox fLabels = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        /// <summary>
        /// Same order as the list box items; SelectedElements relies on item i being element i.
        /// </summary>
        private readonly List<IProductConfigurationElement> fElements;

        public ProductConfigurationLinkProductItemToLabelsUC(IReadOnlyCollection<IProductConfigurationElement> elements)
        {
            fElements = elements.ToList();
            fLabels.Items.AddRange(fElements.Select(e => (object)$"{e.ValueAttribute.Definition?.Name}: {e.ValueAttribute.ValueAsText}").ToArray());
            Controls.Add(fLabels);
        }

        /// <summary>
        /// Example: with three elements and the first and third ticked, CheckedIndices yields 0 and
        /// 2, and the result holds those two elements' GlobalId values in that order.
        /// </summary>
        public IList<Guid> SelectedElements => fLabels.CheckedIndices.Cast<int>().Select(i => fElements[i].GlobalId).ToList();
    }
}
