/*
 * Shared base for the typical grid builders. Both interface column methods pass through to one
 * abstract GetDisplayFields, together with a relation name that each subclass supplies. The
 * XPCollection variant appends "!" to that name, so an electrical builder receives
 * "TemplateTypeElectrical!" instead of "TemplateTypeElectrical". The typical-variable detail
 * columns do not depend on the template type and are built here once for every subclass.
 */
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using A = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    abstract class TypicalDisplayFieldsBuilder<TTemplateType> : ITypicalDisplayFieldsBuilder<TTemplateType>
        where TTemplateType : ITemplateTypeBase
    {
        /// <summary>
        /// A subclass that re-implements this interface method replaces this mapping, so the "!"
        /// suffix is only added for subclasses that do not.
        /// </summary>
        List<GridField> ITypicalDisplayFieldsBuilder<TTemplateType>.GetDisplayFieldsForXPCollection(bool readOnly, IEnumerable<TTemplateType> templateTypes)
        {
            return GetDisplayFields(readOnly, $"{TemplateTypeRelationName}!", templateTypes);
        }

        List<GridField> ITypicalDisplayFieldsBuilder<TTemplateType>.GetDisplayFields(bool readOnly, IEnumerable<TTemplateType> templateTypes)
        {
            return GetDisplayFields(readOnly, TemplateTypeRelationName, templateTypes);
        }

        List<GridField> ITypicalDisplayFieldsBuilder<TTemplateType>.GetTypicalVariablesDetailFields()
        {
            var variableName = A.Gridheader_TypicalVariable;
            var variableValue = A.Gridheader_TypicalVariableValue;
            var variableType = A.Gridheader_TypicalVariableType;
            var sequenceNumber = A.Gridheader_SequenceNumber;

            // Rows are ordered ascending by SequenceNumber even though that column is hidden,
            // which keeps variables in sequence without showing the number.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ITypicalVariable.Name), variableName, true),
                new GridField(typeof(string), nameof(ITypicalVariable.Default), variableValue, false),
                new GridField(typeof(string), "TypeAsString", variableType, true),
                new GridField(typeof(string),  "SequenceNumber",  sequenceNumber, true, sortOrder: ColumnSortOrder.Ascending) {Visible = false},
            };
        }

        /// <summary>
        /// templateTypeRelationName is the binding path that the template type column should use.
        /// </summary>
        protected abstract List<GridField> GetDisplayFields(bool readOnly, string templateTypeRelationName, IEnumerable<TTemplateType> templateTypes);
        protected abstract string TemplateTypeRelationName { get; }
    }
}
