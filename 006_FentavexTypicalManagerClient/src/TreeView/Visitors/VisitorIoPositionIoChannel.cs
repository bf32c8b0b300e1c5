using DevExpress.XtraEditors.DXErrorProvider;
using Ninject;
using System;
using System.Collections;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using IoChannelPropertySetter = Fentavex.TypicalManager.Services.IIoChannelEditor;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    /// <summary> Visitor für IoChannel </summary>
    internal partial class VisitorIoPositionIoChannel : IVisitorTreeView<IoChannel>
    {
        /// <summary> Konstruktor. </summary>
        public VisitorIoPositionIoChannel()
        { }

        #region Private Properties
        /// <summary>
        /// The setter is resolved through IoC on first access and kept for later calls, so the
        /// lookup runs once per visitor.
        /// </summary>
        private IoChannelPropertySetter IoChannelPropertySetter
        {
            get
            {
                return fIoChannelPropertySetter ?? (fIoChannelPropertySetter = ServiceLocator.Get<IoChannelPropertySetter>());
            }
        }
        #endregion

        /// <summary> Ermittelt den Wert einer allgemeinen Zelle für ein bestimmtes Objekt. </summary>
        /// <param name="type">Der Ansichtstyp.</param> 
        /// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param> 
        /// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param> 
        /// <returns>Der Zellwert.</returns> 
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IoChannel target)
        {
            // Field names must match the column data field names exactly, including "External ref
            // id" with spaces, which differs from the "ExternalRefId" key used for product rows.
            switch (dataFieldName)
            {
                case ("TypeDisp"):
                    return target.TypeDisp;

                // Name and Channel both show the channel.
                case ("Name"):
                    return target.Channel;
                case ("IoType"):
                    return target.SelectedIoType;

                case ("IoSignalType"):
                    return target.SelectedIoSignalType;

                case ("IoModuleName"):
                    return target.ModuleIo?.Name;

                case ("IoModuleFunction"):
                    return target.ModuleIo?.Function;

                case ("Position"):
                    return target.Position;

                case ("Channel"):
                    return target.Channel;

                case ("IoAddress"):
                    return target.Address;

                case ("SequenceNumber"):
                    return target.SequenceNumber;

                case ("StructureId"):
                    // Product columns go through ModuleIo and Product, and the cell is null when
                    // either is missing. ProductStructureBase and its Tag are read without a
                    // check, so a product reached here must have both.
                    return target.ModuleIo?.Product?.ProductStructureBase.StructureId;

                case ("TagId"):
                    return target.ModuleIo?.Product?.ProductStructureBase.Tag.Id;

                case ("ProductId"):
                    return target.ModuleIo?.Product?.Id;

                case ("ProductName"):
                    return target.ModuleIo?.Product?.Name;

                case ("ProductNameExtra"):
                    return target.ModuleIo?.Product?.ProductStructureBase.ProductNameExtra;

                case ("ProductFullNameAsPath"):
                    return target.ModuleIo?.Product?.ProductStructureBase.ProductFullNameAsPath;

                case ("TagCodeDescription"):
                    return target.ModuleIo?.Product?.ProductStructureBase.Tag.CodeDescription;

                case ("TagCodeDescriptionExtra"):
                    return target.ModuleIo?.Product?.ProductStructureBase.Tag.CodeDescriptionExtra;

                case ("FullTagCodeDescriptionAsPath"):
                    return target.ModuleIo?.Product?.ProductStructureBase.Tag.FullCodeDescriptionAsPath;
                
                case ("IoSymbolic"):
                    return target.ModuleIo?.IoSymbolic;

                case ("IoTextItem"):
                    return target.ModuleIo?.IoTextItem;

                case ("IoTerminal"):
                    return target.IoTerminal;

                case ("IoAdditionalValue01"):
                    return target.IoAdditionalValue01;

                case ("IoAdditionalValue02"):
                    return target.IoAdditionalValue02;

                case ("IoAdditionalValue03"):
                    return target.IoAdditionalValue03;

                case ("IoAdditionalValue04"):
                    return target.IoAdditionalValue04;

                case ("IoAdditionalValue05"):
                    return target.IoAdditionalValue05;

                case ("IoAdditionalValue06"):
                    return target.IoAdditionalValue06;

                case ("IoAdditionalValue07"):
                    return target.IoAdditionalValue07;

                case ("IoAdditionalValue08"):
                    return target.IoAdditionalValue08;

                case ("IoAdditionalValue09"):
                    return target.IoAdditionalValue09;
                
                case ("IoAdditionalValue10"):
                    return target.IoAdditionalValue10;

                // Coding is never filled for a channel.
                case ("Coding"):
                    return null;

                case ("Lock"):
                    // A channel without a module IO shows as unlocked, because Convert.ToBoolean
                    // of null gives false.
                    return Convert.ToBoolean(target.ModuleIo?.IsLocked);

                case ("Priority"):
                    // A missing module IO or symbolic gives priority 0 rather than an empty cell.
                    return target.ModuleIo?.IoSymbolic?.Priority ?? 0;

                case ("External ref id"):
                    // Only an instance product leads to a project product with an external
                    // reference id; any other product gives null.
                    return ((target.ModuleIo as IProductRelatable)?.Product as IInstanceProduct)?.ProjectProduct?.ExternalRefId;
            }

            return null;
        }

        /// <summary> Setzt den Wert einer allgemeinen Zelle für ein bestimmtes Objekt. Der Wert muss für alle betroffenen Eigenschaften gesetzt werden. Um bessere Kosolidierungen in der Historie zu erzeugen, sollten Eigenschaften, die nicht zum Wert der betroffenen Zelle gehören, unbeeinflusst bleiben. </summary>
        /// <param name="type">Der Ansichtstyp.</param> 
        /// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param> 
        /// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param> 
        /// <param name="value">Der Zellwert.</param> 
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IoChannel target, object value)
        {
            // Each case writes only the property behind its own cell, as the summary asks. Unknown
            // field names are ignored.
            switch (dataFieldName)
            {
                case "IoAddress":
                    // A value that is not a string arrives as null and clears the address. The
                    // same holds for the terminal and the ten additional values.
                    target.Address = value as string;
                    return;
                case "IoType":
                    // IoType and signal type are set through IoChannelPropertySetter instead of a
                    // direct assignment. A value of any other type is passed on as null.
                    IoChannelPropertySetter.SetIoType(target, value as IoType);
                    return;
                case ("IoSignalType"):
                    // The cell displays SelectedIoSignalType, but an edit must deliver an
                    // IoChannelConfiguration.
                    IoChannelPropertySetter.ApplyConfiguration(target, value as IoChannelConfiguration);
                    return;
                case ("IoSymbolic"):
                    // This case and the next write to the module IO; without one the edit is dropped.
                    if (target.ModuleIo != null)
                    {
                        target.ModuleIo.IoSymbolic = value as IoSymbolic;
                    }
                    return;
                case ("IoTextItem"):
                    if (target.ModuleIo != null)
                    {
                        target.ModuleIo.IoTextItem = value as IoTextItem;
                    }
                    return;
                case ("Lock"):
                    // Without a module IO the lock edit is dropped.
                    if (target.ModuleIo != null)
                    {
                        // A null value converts to false, so clearing the cell unlocks the module
                        // IO.
                        target.ModuleIo.IsLocked = Convert.ToBoolean(value);
                    }
                    return;
                case "IoTerminal":
                    target.IoTerminal = value as string;
                    return;
                case "IoAdditionalValue01":
                    target.IoAdditionalValue01 = value as string;
                    return;
                case "IoAdditionalValue02":
                    target.IoAdditionalValue02 = value as string;
                    return;
                case "IoAdditionalValue03":
                    target.IoAdditionalValue03 = value as string;
                    return;
                case "IoAdditionalValue04":
                    target.IoAdditionalValue04 = value as string;
                    return;
                case "IoAdditionalValue05":
                    target.IoAdditionalValue05 = value as string;
                    return;
                case "IoAdditionalValue06":
                    target.IoAdditionalValue06 = value as string;
                    return;
                case "IoAdditionalValue07":
                    target.IoAdditionalValue07 = value as string;
                    return;
                case "IoAdditionalValue08":
                    target.IoAdditionalValue08 = value as string;
                    return;
                case "IoAdditionalValue09":
                    target.IoAdditionalValue09 = value as string;
                    return;
                case "IoAdditionalValue10":
                    target.IoAdditionalValue10 = value as string;
                    return;
            }
        }

        /// <summary> Ermittelt die Liste der Children-Objekte für ein bestimmtes Objekt. </summary> 
        /// <param name="type">Der Ansichtstyp.</param> 
        /// <param name="target">Das Objekt, für das die Children bestimmt werden.</param> 
        /// <returns>Die Liste der Children-Objekte oder null.</returns>
        public IList GetChildObjects(TreeViewTypes type, IoChannel target)
        {
            // Channels are leaves and return an empty list, never null.
            return new ArrayList();
        }

        /// <summary> Ermittelt den Fehler für eine bestimmte Zelle. </summary>
        /// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param>
        /// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param>
        /// <param name="errorInfo">Die Parameter zur Anzeige der Fehlermeldung.</param>
        public void GetCellError(string dataFieldName, IoChannel target, ErrorInfo errorInfo)
        {
            // Errors come from the channel itself for the given field name.
            target.GetPropertyError(dataFieldName, errorInfo);
        }
    }
}
