/*
 * Builds the grid column description (GridField) for a business attribute. It sets the value type,
 * the editor display type, a look-up item list for look-up attributes, and a small context image
 * made from filter and relation flags. Every entry point reads the settable Attribute property.
 * GetGridFieldForAttribute overwrites that property with the relation value attribute when the
 * attribute has a relation, so later calls on the same instance see the replaced attribute.
 * Look-up lists mark the items selected in the owning product's configuration; the product is
 * found by walking from the attribute to its module or relation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using DevExpressGridFieldDisplayType = Fentavex.TypicalManager.Common.UI.GridFieldDisplayFieldType;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class AttributeGridFieldHelper
    {
        /// <summary>
        /// Creates a helper class for creating attribute grid fields. 
        /// </summary>
        /// <param name="attribute">The attribute to be used for the grid field creation.</param>        
        internal AttributeGridFieldHelper(IAttributeBase attribute = null)
        {
            Attribute = attribute;
        }

        /// <summary>
        /// Read by every method here. It may be null only for GetGridFieldForAttribute, which then
        /// returns null; the other entry points dereference it.
        /// </summary>
        internal IAttributeBase Attribute { get; set; }

        internal GridField GetGridFieldForAttribute()
        {
            // Passes true, so a value-set key attribute gets the value-set editor instead of its
            // type-specific editor.
            return GetGridFieldForAttribute(true);
        }

        internal GridField GetGridFieldForAttribute(bool isLookUpValueSetKeyAndShowAsValueSetEditor)
        {
            if (Attribute == null)
            {
                return null;
            }

            // The context image is built before any relation swap below, so its filter and
            // relation icons describe the attribute as it was set, not its relation value
            // attribute.
            GridField gridField = new GridField() { ContextImage = CreateAttributeContextImage(), ContextImageAlignment = DevExpress.XtraEditors.ContextImageAlignment.Far };
            // Checked on the original attribute before the relation swap; with the flag false, a
            // value-set key attribute falls through to the type-specific editors.
            if (Attribute.IsValueSetKeyAttribute && isLookUpValueSetKeyAndShowAsValueSetEditor)
            {
                gridField.DisplayType = DevExpressGridFieldDisplayType.ValueSetKeyAttribute;
                gridField.FieldType = typeof(string);
                return gridField;
            }
            if (Attribute.HasRelation)
            {
                // Overwrites the property itself, not a local. A second call on the same helper no
                // longer sees the original attribute's HasRelation, and
                // CreateAttributeContextImage will use the swapped attribute.
                Attribute = Attribute.AttributeRelationValueAttribute;
            }
            // Cases are tried in order, so an attribute implementing several of these interfaces
            // gets the first matching editor. Any other type becomes a plain text column.
            switch (Attribute)
            {
                case IAttributeLookUp attributeLookUp:
                    GetAttributeLookUpField(attributeLookUp, gridField, false);
                    break;
                case IAttributeArticle:
                    gridField.DisplayType = DevExpressGridFieldDisplayType.Hyperlink;
                    gridField.FieldType = typeof(string);
                    break;
                case IAttributeNumeric:
                    gridField.DisplayType = DevExpressGridFieldDisplayType.Numeric;
                    gridField.FieldType = typeof(double);
                    break;
                case IAttributeSelect select:
                    gridField.DisplayType = DevExpressGridFieldDisplayType.Bool;
                    gridField.FieldType = typeof(bool);
                    break;
                default:
                    gridField.DisplayType = DevExpressGridFieldDisplayType.Text;
                    gridField.FieldType = typeof(string);
                    break;
            }

            return gridField;
        }

        internal GridField GetAttributeTypeCheckedBox(bool isLookUpValueSetKeyAndShowAsValueSetEditor)
        {
            // Prefers the relation value attribute without changing the Attribute property, unlike
            // GetGridFieldForAttribute. Returns null for any non-look-up attribute.
            IAttributeLookUp lookUpAttribute = (Attribute.AttributeRelationValueAttribute ?? Attribute) as IAttributeLookUp;
            if (lookUpAttribute == null)
            {
                return null;
            }
            // No context image is set here, unlike the single-value field.
            GridField gridField = new GridField();
            if (lookUpAttribute.IsValueSetKeyAttribute && isLookUpValueSetKeyAndShowAsValueSetEditor)
            {
                gridField.DisplayType = DevExpressGridFieldDisplayType.ValueSetKeyAttribute;
                gridField.FieldType = typeof(string);
                return gridField;
            }
            GetAttributeLookUpField(lookUpAttribute, gridField, true);
            return gridField;
        }

        /// <summary>
        /// Creates an attribute ContextImage with all flags.
        /// </summary>
        /// <returns><see cref="System.Drawing.Bitmap"/> which sould be an image.</returns>
        internal Bitmap CreateAttributeContextImage()
        {
            List<Bitmap> images = new List<Bitmap>();
            // Gray filter icon when FilterString is null, empty or whitespace; solid icon when a
            // filter is set.
            if (Attribute is IFilterable filterableAttribute)
            {
                images.Add(string.IsNullOrWhiteSpace(filterableAttribute.FilterString)
                    ? Resources.flat_filter_gray_9
                    : Resources.flat_filter_solid_9);
            }

            // Without a relation, a blank 9×9 bitmap is appended only when a filter icon was
            // already added and AddPlaceholderImage holds. The strip then has the same width as
            // one carrying the relation icon.
            if (Attribute.HasRelation)
            {
                images.Add(Resources.HasRelation);
            }
            else if (images.Any() && AddPlaceholderImage())
            {
                images.Add(new Bitmap(9, 9));
            }

            ImageBuilder builder = new ImageBuilder();
            builder.ConcatImages(images);

            return builder.Image;
        }

        private bool AddPlaceholderImage()
        {
            // True when the attribute has a module that is either not the root or is itself a
            // product. A null module means no placeholder.
            return Attribute.Module != null && (!Attribute.Module.IsRoot || Attribute.Module is IProduct);
        }

        private void GetAttributeLookUpField(IAttributeLookUp attribute, GridField field, bool isCheckboxLookUp)
        {
            field.DisplayType =
                isCheckboxLookUp
                    ? DevExpressGridFieldDisplayType.CheckedComboBoxItemList
                    : DevExpressGridFieldDisplayType.ComboBoxItemList;

            EntityCollection<AttributeLookupListItemConfigDto> listItemConfigList = new EntityCollection<AttributeLookupListItemConfigDto>();
            // Materialized once because Contains is called for every list item below.
            List<Guid> configAttributLookupListItemIds = GetConfigItemIds().ToList();

            foreach (ILookUpListItem listItem in attribute.LookUpList.ListItems)
            {
                // Each item is wrapped in a DTO together with whether its DefinitionId is among
                // the configured selected item ids.
                listItemConfigList.Add(new AttributeLookupListItemConfigDto(listItem, configAttributLookupListItemIds.Contains(listItem.DefinitionId)));
            }

            List<string> orderColumns = new List<string> { nameof(ILookUpListItem.DisplayText) };
            // OrderByDescending is stable, so items with IsRecommended true come first and each
            // group keeps the look-up list's own order. orderByField null and SortOnDisplayField
            // false leave that order in place.
            GridFieldLookupData gridFieldLookupData = new GridFieldLookupData(new EntityCollection<ILookUpListItem>(
                    listItemConfigList.OrderByDescending(x => x.IsRecommended).OfType<ILookUpListItem>().ToList()),
                orderByField: null,
                displayField: nameof(ILookUpListItem.Text),
                orderColumns: orderColumns)
            {
                SortOnDisplayField = false,
                FilterProperties = new List<string> { nameof(ILookUpListItem.Text) }
            };
            field.Lookup = gridFieldLookupData;
            // Checked-combo fields use the UnboundColumnType type as field type; single-select
            // fields use string.
            field.FieldType = isCheckboxLookUp ? typeof(DevExpress.Data.UnboundColumnType) : typeof(string);
        }

        private IEnumerable<Guid> GetConfigItemIds()
        {
            IProduct product = GetProductFromAttribute();
            IEnumerable<Guid> configAttributLookupListItemIds;
            // No product, or an attribute owned by an attribute relation, yields no configured
            // ids, so no item is marked.
            if (product == null || Attribute.GetOwner() is IAttributeRelation)
            {
                configAttributLookupListItemIds = Enumerable.Empty<Guid>();
            }
            else
            {
                IProductConfiguration config = product.ProductConfiguration;
                if (config == null)
                {
                    return Enumerable.Empty<Guid>();
                }
                // Only configuration elements whose value attribute is a look-up contribute their
                // SelectedItemId. A null element collection yields an empty sequence. The query is
                // lazy and runs when the caller calls ToList.
                configAttributLookupListItemIds = config.ProductConfigurationElements?.Where(element => element.ValueAttribute is IProductConfigurationAttributeLookUp).Select(e => (((IProductConfigurationAttributeLookUp)e.ValueAttribute).SelectedItemId)) ?? Enumerable.Empty<Guid>();
            }
            return configAttributLookupListItemIds;
        }

        private IProduct GetProductFromAttribute()
        {
            if (Attribute == null)
            {
                return null;
            }
            // Lookup order: the module if it is a product, then the attribute relation's product,
            // then the relation value's product.
            if (Attribute.Module is IProduct product)
            {
                return product;
            }
            if (Attribute.AttributeRelation != null)
            {
                return Attribute.AttributeRelation.Product;
            }
            if (Attribute.AttributeRelationValue != null)
            {
                return Attribute.AttributeRelationValue.Product;
            }
            return null;
        }
    }
}
