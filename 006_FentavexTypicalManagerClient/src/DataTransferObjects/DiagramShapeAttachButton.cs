/*
 * Draws a small arrow button on a diagram and lets callers show, hide or highlight it through
 * IDiagramShapeAttachButton. Showing sets the arrow content, the fixed height and a one-pixel
 * border. Hiding resets content, height, minimum height and border to their defaults, so the shape
 * takes no visible space. Hovering thickens the border by one and makes the font bold.
 */
using DevExpress.XtraDiagram;
using System.Drawing;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public sealed class DiagramShapeAttachButton : DiagramShape, IDiagramShapeAttachButton
    {
        public DiagramShapeAttachButton()
        {
        }

        public const int HEIGHT = 25;
        public const int WIDTH = 25;
        public const int BORDER_SIZE = 1;

        /// <summary>Shows or hides the button.</summary>
        /// <param name="isVisible">Whether the button is shown.</param>
        void IDiagramShapeAttachButton.SetVisibility(bool isVisible)
        {
            if (isVisible)
            {
                Content = "→";
                Height = HEIGHT;
                Appearance.BorderSize = BORDER_SIZE;
            }
            else
            {
                // Hiding also resets MinHeight, which showing leaves untouched.
                Content = default;
                Height = default;
                MinHeight = default;
                Appearance.BorderSize = default;
            }
        }

        /// <summary>Sets the hover appearance of the button.</summary>
        /// <param name="isHoveringOver">Whether the pointer is over the button.</param>
        void IDiagramShapeAttachButton.SetHover(bool isHoveringOver)
        {
            if (isHoveringOver)
            {
                // The hover border is 2, against the normal 1; each call creates a new Calibri 10
                // font.
                Appearance.BorderSize = BORDER_SIZE + 1;
                Appearance.Font = new Font("Calibri", 10f, FontStyle.Bold);
            }
            else
            {
                Appearance.BorderSize = BORDER_SIZE;
                Appearance.Font = new Font("Calibri", 10f, FontStyle.Regular);
            }
        }

        DevExpress.Diagram.Core.IDiagramItem IDiagramShapeAttachButton.ParentItem => base.ParentItem;
    }
}
