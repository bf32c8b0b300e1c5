/*
 * Lays out a WinForms panel of DevExpress editors in code, one labelled row per field, for editing
 * an attribute definition's general fields. The host fills it with SetFieldValues, replaces the
 * group list through UpdateAttributeGroups and reads the entries back as a DTO. It raises events
 * for the expression and group buttons instead of handling them itself. Groups are matched by
 * name, not by reference, both when the list is replaced and when an attribute is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.AttributeDefinition
{
	/// <summary>
	/// The general part of an attribute definition: name, drawing variable, group (with a button that edits the groups),
	/// description, expression (edited in a popup editor), enabled and read-only.
	/// </summary>
	public sealed class AttributeDefinitionInformationUC : UserControl, IAttributeDefinitionInformationUC
	{
		private readonly TextEdit fName = new TextEdit();
		private readonly TextEdit fCadFieldName = new TextEdit();
		private readonly LookUpEdit fGroup = new LookUpEdit();
		private readonly SimpleButton fGroupsButton = new SimpleButton { Text = "..." };
		private readonly TextEdit fDescription = new TextEdit();
		private readonly ButtonEdit fExpression = new ButtonEdit();
		private readonly CheckEdit fEnabled = new CheckEdit { Text = Resources.GetString("Caption_Enabled"), Checked = true };
		private readonly CheckEdit fReadOnly = new CheckEdit { Text = Resources.GetString("Caption_ReadOnly") };
		/// <summary>
		/// This value is not edited on screen. It is kept from the last SetFieldValues and returned
		/// in the DTO unchanged, and it is false before any attribute is loaded.
		/// </summary>
		private bool fIsRoot;
		/// <summary>
		/// This is the top of the next row. Each AddRow moves it down 26 pixels, so rows sit at 8,
		/// 34, 60 and so on.
		/// </summary>
		private int fNextTop = 8;

		public AttributeDefinitionInformationUC(IEnumerable<IAttributeGroup> attributeGroups)
		{
			Dock = DockStyle.Fill;
			fGroup.Properties.DisplayMember = nameof(IAttributeGroup.Name);
			AddRow("Gridheader_Name", fName);
			AddRow("Gridheader_Variable", fCadFieldName);
			AddRow("Gridheader_AttributeGroup", fGroup);
			// This line must follow the group row's AddRow, because the button is placed from the
			// group editor's bounds: at x 130 + 260 + 4 = 394, with the same top and height.
			fGroupsButton.SetBounds(fGroup.Right + 4, fGroup.Top, 24, fGroup.Height);
			Controls.Add(fGroupsButton);
			AddRow("Gridheader_Description", fDescription);
			AddRow("Gridheader_Expression", fExpression);
			AddRow(null, fEnabled);
			AddRow(null, fReadOnly);
			// The selected name is still null here, so only a group with a null name could be
			// preselected.
			UpdateAttributeGroups(attributeGroups);
			// The inner events are relayed with their original sender and arguments, so
			// subscribers see the inner control as sender.
			fExpression.ButtonClick += (sender, e) => ExpressionEllipsisButtonClicked?.Invoke(sender, e);
			fGroupsButton.Click += (sender, e) => GroupsButtonIsClicked?.Invoke(sender, e);
		}

		public event ButtonPressedEventHandler ExpressionEllipsisButtonClicked;

		public event EventHandler GroupsButtonIsClicked;

		public void SetButtonEditExpressionText(string text) => fExpression.Text = text;

		/// <summary>
		/// GroupName is null when no group is chosen.
		/// </summary>
		public IAttributeFormInfoValuesDto GetAttributeFormInfoValues() => new AttributeFormInfoValuesDto
		{
			Name = fName.Text,
			CadFieldName = fCadFieldName.Text,
			Enabled = fEnabled.Checked,
			GroupName = GetSelectedGroup()?.Name,
			ReadOnly = fReadOnly.Checked,
			Description = fDescription.Text,
			Expression = fExpression.Text,
			IsRoot = fIsRoot
		};

		public IAttributeGroup GetSelectedGroup() => fGroup.EditValue as IAttributeGroup;

		public Control GetGroupControl() => fGroup;

		public Control GetAttributeNameControl() => fName;

		public Control GetAttributeVariableControl() => fCadFieldName;

		/// <summary>
		/// The chosen group stays chosen when it is still among the groups.
		/// </summary>
		public void UpdateAttributeGroups(IEnumerable<IAttributeGroup> attributeGroups)
		{
			// The name is read before the data source changes, because the old selection can be
			// found again only by name.
			string selectedName = GetSelectedGroup()?.Name;
			var groups = attributeGroups?.ToList() ?? new List<IAttributeGroup>();
			fGroup.Properties.DataSource = groups;
			// No match, or a null list, clears the selection; with duplicate names the first one
			// wins.
			fGroup.EditValue = groups.FirstOrDefault(g => g.Name == selectedName);
		}

		public void SetFieldValues(IAttributeBase attribute)
		{
			fName.Text = attribute.Name;
			fCadFieldName.Text = attribute.CadFieldName;
			fDescription.Text = attribute.Description;
			fExpression.Text = attribute.Expression;
			fEnabled.Checked = attribute.Enabled;
			fReadOnly.Checked = attribute.ReadOnly;
			fIsRoot = attribute.IsRoot;
			// The group is looked up in the list that UpdateAttributeGroups last supplied. An
			// attribute whose group isn't in that list loads with no group selected.
			fGroup.EditValue = (fGroup.Properties.DataSource as List<IAttributeGroup>)?.FirstOrDefault(g => g.Name == attribute.Group);
		}

		private void AddRow(string caption, Control edit)
		{
			if (caption != null)
			{
				// Labels sit at x 8, 3 pixels below the editor's top. A null caption, as for the
				// two check boxes, gets no label.
				Controls.Add(new LabelControl { Text = Resources.GetString(caption), Location = new Point(8, fNextTop + 3) });
			}
			edit.SetBounds(130, fNextTop, 260, 20);
			Controls.Add(edit);
			// Every editor is placed at x 130 and is 260 wide and 20 high, so rows leave a 6-pixel
			// gap.
			fNextTop += 26;
		}
	}
}
