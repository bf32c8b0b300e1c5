/*
 * Carries an attribute lookup and the configuration view elements it concerns. Unlike most of
 * these event args, both properties have public setters, so handlers can replace them, and the
 * element sequence is stored as passed rather than copied.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;

namespace Fentavex.TypicalManager.Client.Events
{
    public class SelectSelectionListValuesEventArgs : EventArgs
    {
        public SelectSelectionListValuesEventArgs(IAttributeLookUp attributeLookUp, IEnumerable<IProductConfigurationViewElement> viewElements)
        {
            AttributeLookup = attributeLookUp;
            ViewElements = viewElements;
        }

        public IAttributeLookUp AttributeLookup { get; set; }

        public IEnumerable<IProductConfigurationViewElement> ViewElements { get; set; }
    }
}
