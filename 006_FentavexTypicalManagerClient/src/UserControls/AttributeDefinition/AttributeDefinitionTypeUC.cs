/*
 * Shows the attribute main types as a radio group and exposes them through
 * IAttributeDefinitionTypeUC. Every selection change is turned back into an AttributeMainType from
 * the selected item position and raised as AttributeMainTypeHasChanged. Callers can set the
 * selection, remove or grey out individual options, or disable the whole control.
 */
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Utils.Enums;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Extensions;
using MoreLinq;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls.AttributeDefinition
{
	public sealed partial class AttributeDefinitionTypeUC : UserControl, IAttributeDefinitionTypeUC
	{
		public event AttributeMainTypeChangedEventHandler AttributeMainTypeHasChanged; 
		public AttributeDefinitionTypeUC()
		{
			InitializeComponent();
			SetSettings();
		}

		void SetSettings()
		{
			this.Dock = DockStyle.Fill;
		}

		AttributeMainType IAttributeDefinitionTypeUC.GetSelectedType()
		{
			return GetSelectedAttributeType();
		}

		void IAttributeDefinitionTypeUC.SetType(AttributeMainType attributeMainType)
		{
			// Uses the enum's numeric value as the item position, so it relies on values following
			// the item order built in InitializeComponent.
			AttributeDefinitionRadioGroup.SelectedIndex = (int)attributeMainType;
		}

		void IAttributeDefinitionTypeUC.RemoveNotAttributeRelationItems()
		{
			RemoveTypeOption(AttributeMainType.TakeOver);
			RemoveTypeOption(AttributeMainType.Count);
			RemoveTypeOption(AttributeMainType.UniqueIdentifier);
			// The three removed options are the last three items, so the positions of the rest
			// stay valid. The list shrinks by a fixed 90 pixels, and the control stays 30 pixels
			// taller than the list.
			AttributeDefinitionRadioGroup.Height -= 90;
			Height = AttributeDefinitionRadioGroup.Height + 30;
		}

		void IAttributeDefinitionTypeUC.DisableAttributeTypes(IEnumerable<AttributeMainType> disabledTypes)
		{
			// A null sequence does nothing, and types with no matching item are skipped.
			disabledTypes?.ForEach(DisableTypeOption);
		}
	
		void AttributeMainTypeChanged(object sender, EventArgs e)
		{
			// Also fires when SetType changes the index from code.
			AttributeMainTypeHasChanged?.Invoke(this, new AttributeMainTypeChangedEventArgs(GetSelectedAttributeType()));
		}

		AttributeMainType GetSelectedAttributeType()
		{
			// Maps the item position back to an enum value, so a selection is needed: index -1
			// makes GetValue throw.
			// The enum names some values twice (Countable for Count, ...); each value counts once.
			return Enum.GetValues(typeof(AttributeMainType)).Cast<AttributeMainType>().Distinct().ElementAt(AttributeDefinitionRadioGroup.SelectedIndex);
		}

		void RemoveTypeOption(AttributeMainType typeToRemove)
		{
			var itemToRemove = AttributeDefinitionRadioGroup.Properties.Items.FirstOrDefault(x => Equals(x.Tag, typeToRemove));
			if (itemToRemove == null)
				return;
			// A type with no item is ignored, so repeat calls do no harm.
			AttributeDefinitionRadioGroup.Properties.Items.Remove(itemToRemove);
		}

		void DisableTypeOption(AttributeMainType typeToRemove)
		{
			var itemToRemove = AttributeDefinitionRadioGroup.Properties.Items.FirstOrDefault(x => x.Tag.Equals(typeToRemove));
			if (itemToRemove == null)
				return;
			// The item stays visible but cannot be chosen.
			itemToRemove.Enabled = false;
		}

		void IAttributeDefinitionTypeUC.Disable()
		{
			Enabled = false;
		}
	}
}
