using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Docking;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Builds a screen's ViewInfoDto from its content control and its detail controls.
    /// </summary>
    public sealed class ViewInfoBuilder
    {
        private IBaseUC fContentUC;
        private readonly List<DetailViewInfoDto> fDetails = new List<DetailViewInfoDto>();

        public ViewInfoBuilder(IBaseUC contentUC)
        {
            fContentUC = contentUC;
        }

        /// <summary>
        /// The default layout: the details dock below the content, side by side in the group that the first one starts;
        /// a lone detail that asks for the right (its Position) docks at the right of the content.
        /// </summary>
        public ViewInfoBuilder AddAsDefaultLayout(IEnumerable<IBaseUC> details)
        {
            var list = details.ToList();
            var first = list.Count == 1 && list[0]?.Position == GuiSupport.Position.Right ? DockingStyle.Right : DockingStyle.Bottom;
            fDetails.AddRange(list.Select((detail, i) => new DetailViewInfoDto(detail, i == 0 ? first : DockingStyle.Right, i == 0)));
            return this;
        }

        public ViewInfoBuilder() : this(null)
        {
        }

        /// <summary>
        /// A detail that starts a new column at the right; on a builder without content the first one is the content.
        /// </summary>
        public ViewInfoBuilder AddNewColumn(IBaseUC detail)
        {
            if (fContentUC == null && fDetails.Count == 0)
            {
                fContentUC = detail;
                return this;
            }
            fDetails.Add(new DetailViewInfoDto(detail, DockingStyle.Right, true));
            return this;
        }

        /// <summary>
        /// A detail that starts a new column docked at the given side.
        /// </summary>
        public ViewInfoBuilder AddNewColumn(IBaseUC detail, DockingStyle dockStyle)
        {
            fDetails.Add(new DetailViewInfoDto(detail, dockStyle, true));
            return this;
        }

        /// <summary>
        /// A detail docked below the one before it.
        /// </summary>
        public ViewInfoBuilder AddBelow(IBaseUC detail)
        {
            fDetails.Add(new DetailViewInfoDto(detail, DockingStyle.Bottom, false));
            return this;
        }

        /// <summary>
        /// A detail in a column of its own that starts hidden at the side.
        /// </summary>
        public ViewInfoBuilder AddHidden(IBaseUC detail)
        {
            fDetails.Add(new DetailViewInfoDto(detail, DockingStyle.Right, true, true));
            return this;
        }

        /// <summary>
        /// The height of the detail added last, as a part of the screen's height.
        /// </summary>
        public ViewInfoBuilder WithHeightRatio(double heightRatio)
        {
            var last = fDetails[fDetails.Count - 1];
            fDetails[fDetails.Count - 1] = new DetailViewInfoDto(last.DetailUC, last.DefaultDockStyle, last.NewDockGroup, last.AutoHide, heightRatio, last.WidthRatio);
            return this;
        }

        public ViewInfoDto Build() => new ViewInfoDto(fContentUC, fDetails);
    }
}
