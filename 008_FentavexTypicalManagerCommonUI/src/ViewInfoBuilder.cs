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
        private readonly IBaseUC fContentUC;
        private readonly List<DetailViewInfoDto> fDetails = new List<DetailViewInfoDto>();

        public ViewInfoBuilder(IBaseUC contentUC)
        {
            fContentUC = contentUC;
        }

        /// <summary>
        /// The default layout: the details dock below the content, the first one starting the group.
        /// </summary>
        public ViewInfoBuilder AddAsDefaultLayout(IEnumerable<IBaseUC> details)
        {
            fDetails.AddRange(details.Select((detail, i) => new DetailViewInfoDto(detail, DockingStyle.Bottom, i == 0)));
            return this;
        }

        public ViewInfoDto Build() => new ViewInfoDto(fContentUC, fDetails);
    }
}
