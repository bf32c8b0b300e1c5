/*
 * Presents a product's value set as one entry with a fixed type id and display text and a
 * localized name, reading the value set from the product each time so changes to it show up.
 */
using System;
using Fentavex.TypicalManager.Client.Constants;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using MultiLanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
    {
    public class ValueSetPlaceHolder:IValueSetPlaceHolder
        {
        public ValueSetPlaceHolder(IProduct product)
            {
            Product = product ?? throw new ArgumentNullException(nameof(product));
            }

        #region Implementation of IValueSetPlaceHolder

        public string TypeDisp => "Value set";

        public string TypeId => "VALUESET";

        public string Name => MultiLanguageManager.ValueSets;

        /// <summary>
        /// Null when the product has no value set, as is Description.
        /// </summary>
        public string Configurations => Product.ValueSet?.Name;

        public string Description => Product.ValueSet?.Description;

        public IValueSet ValueSet => Product.ValueSet;

        public IProduct Product { get; }

        #endregion Implementation of IValueSetPlaceHolder
        }
    }
