/*
 * Builds a button bar docked to the bottom of a form, using a fluent chain of With calls and a
 * final Build. Each builder owns one LayoutControl, created by its field initializer. The root of
 * that control holds a single borderless group that flows left to right. Every With method funnels
 * into CreateSimpleButton, which places the new button either to the right of the current
 * rightmost button or to the left of the leftmost one.
 */
using Language = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Builders
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using Interfaces;
    using Utils;

    public class ButtonPanelBuilder : IButtonPanelBuilder
    {
        /// <summary>
        /// Each builder instance creates its own panel, so two builders never share buttons.
        /// </summary>
        private readonly LayoutControl fButtonPanel = CreateButtonPanel();

        public ButtonPanelBuilder()
        {
        }

        /// <summary>
        /// The same panel instance is returned on every call. Buttons added after Build still
        /// appear on the panel that was already returned.
        /// </summary>
        public LayoutControl Build()
        {
            return this.fButtonPanel;
        }

        /// <summary>
        /// This returns a fresh builder with an empty panel instead of clearing this one. A chain
        /// must continue on the returned object, or its buttons land on a different panel.
        /// </summary>
        public IButtonPanelBuilder Default()
        {
            return new ButtonPanelBuilder();
        }

        public IButtonPanelBuilder WithOkButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("ButtonOk"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithCancelButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("ButtonCancel"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithSaveButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("Button_Save"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithSaveAndCloseButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("Button_SAVE_AND_CLOSE"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithAddButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("Button_Add"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithNewButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("Button_New"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithDeleteButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("ButtonDelete"), eventHandler);
            return this;
        }

        public IButtonPanelBuilder WithCloseButton(EventHandler eventHandler)
        {
            this.WithCustomButton(Language.GetString("Button_Close"), eventHandler);
            return this;
        }

        /// <summary>
        /// These overloads differ only in their extras. One hands back the created button through
        /// the out parameter, so the caller can keep it, for example to enable or disable it later.
        /// Another lets the caller choose Left placement instead of the default Right.
        /// </summary>
        public IButtonPanelBuilder WithCustomButton(string buttonText, EventHandler eventHandler)
        {
            this.CreateSimpleButton(buttonText, eventHandler, InsertType.Right, out _);
            return this;
        }

        public IButtonPanelBuilder WithCustomButton(string buttonText, EventHandler eventHandler, out SimpleButton simpleButton)
        {
            this.CreateSimpleButton(buttonText, eventHandler, InsertType.Right, out simpleButton);
            return this;
        }

        public IButtonPanelBuilder WithCustomButton(string buttonText, EventHandler eventHandler, InsertType insertType)
        {
            this.CreateSimpleButton(buttonText, eventHandler, insertType, out _);
            return this;
        }

        private static LayoutControl CreateButtonPanel()
        {
            // The panel is auto-sized and not scrollable, so its height follows the buttons it
            // contains.
            var buttonPanel = new LayoutControl { Dock = DockStyle.Bottom };
            buttonPanel.Root.GroupBordersVisible = false;
            buttonPanel.AutoSize = true;
            buttonPanel.AutoScroll = false;

            LayoutControlHelper.SetAllowCustomizeLayoutControl(buttonPanel, false);
            CreateGroupControl(buttonPanel);
            return buttonPanel;
        }

        private static void CreateGroupControl(LayoutControl layoutControl)
        {
            var groupDetails = new LayoutControlGroup
            {
                Name = "GroupDetails",
                GroupBordersVisible = false,
                FlowDirection = FlowDirection.LeftToRight,
            };

            // CreateSimpleButton looks this group up with Single() on the root items. Adding any
            // other item to the root would make that lookup throw.
            layoutControl.Root.Add(groupDetails);
        }

        private void CreateSimpleButton(string buttonText, EventHandler eventHandler, InsertType insertType, out SimpleButton simpleButton)
        {
            // ReSharper disable once ArgumentsStyleOther
            insertType.CheckArgumentOutOfRange(new[] { InsertType.Right, InsertType.Left }, "InsertType");
            simpleButton = new SimpleButton
            {
                Name = "SimpleButton" + buttonText,
                Text = buttonText,
                AutoWidthInLayoutControl = true,
                MinimumSize = new Size(94, 0)
            };

            simpleButton.Click += eventHandler;

            var layoutButton = new LayoutControlItem
            {
                TextVisible = false,
                Control = simpleButton
            };

            var groupDetails = (LayoutControlGroup)this.fButtonPanel.Root.Items.Single();
            // Case: Add first item, second item should be added to the right of this first item
            if (groupDetails.Items.Any())
            {
                // Items are ordered by their X coordinate to find the outer edges. For example, Ok
                // then Cancel, both added with Right, gives Ok | Cancel; adding Help with Left
                // then gives Help | Ok | Cancel.
                var groupItems = groupDetails.Items.OrderBy(x => x.X);
                BaseLayoutItem insertLocationItem;
                if (insertType == InsertType.Right)
                    insertLocationItem = groupItems.Last();
                else
                    insertLocationItem = groupItems.First();

                groupDetails.AddItem(layoutButton, insertLocationItem, insertType);
            }
            else
            {
                // The very first button has no neighbour to anchor to, so it is added directly to
                // the group.
                groupDetails.AddItem(layoutButton);
            }
        }
    }
}
