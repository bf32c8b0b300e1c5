/*
 * Describes a screen as a content control plus detail controls with docking hints. The DTO owns
 * all these controls and disposes them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Docking;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The layout of a screen: the content control and the detail controls docked around it.
    /// </summary>
    public sealed class ViewInfoDto : IDisposable
    {
        public ViewInfoDto(IBaseUC contentUC, List<DetailViewInfoDto> details)
        {
            ContentUC = contentUC;
            Details = details;
            // The control list is taken once here; later changes to Details do not reach it.
            DetailUCs = details.Select(x => x.DetailUC).ToList();
        }

        public IBaseUC ContentUC { get; }
        public List<DetailViewInfoDto> Details { get; }
        public List<IBaseUC> DetailUCs { get; }
        /// <summary>
        /// True unless a caller turns it off.
        /// </summary>
        public bool ShouldSaveLayoutSettings { get; set; } = true;

        public void Dispose()
        {
            // Disposes the content control first, then the details, and skips null entries.
            foreach (var userControl in DetailUCs.Prepend(ContentUC).Where(x => x != null))
                userControl.Dispose();
        }
    }

    /// <summary>
    /// Where a detail control docks. A ratio below zero means the default ratio.
    /// </summary>
    public sealed class DetailViewInfoDto
    {
        public DetailViewInfoDto(IBaseUC detailUC, DockingStyle defaultDockStyle, bool newDockGroup, bool autoHide = false, double heightRatio = -1, double widthRatio = -1)
        {
            DetailUC = detailUC;
            DefaultDockStyle = defaultDockStyle;
            NewDockGroup = newDockGroup;
            AutoHide = autoHide;
            HeightRatio = heightRatio;
            WidthRatio = widthRatio;
        }

        public IBaseUC DetailUC { get; }
        public DockingStyle DefaultDockStyle { get; }
        public bool NewDockGroup { get; }
        public bool AutoHide { get; }
        public double HeightRatio { get; }
        public double WidthRatio { get; }
        /// <summary>
        /// A ratio of -1 means the default, while 0 counts as a set ratio.
        /// </summary>
        public bool IsDefaultHeightRatio => HeightRatio < 0;
        public bool IsDefaultWidthRatio => WidthRatio < 0;
    }
}
