/*
 * Drives one AutoCAD document at a time to create, open, save and close drawings, and to insert,
 * update, list and remove typicals. A typical is a set of entities placed by invoking a LISP
 * function and then tagged with extended data. CreateNewDrawing, OpenFile or OpenFileInMemory must
 * run first to set the document, database and file name that every other method uses, and Dispose
 * clears them. InsertTypical listens to ObjectAppended while the LISP call runs, then stamps each
 * captured entity with the typical GUID. Text containing "<%" also gets a second XData app that
 * keeps the original template text, so UpdateTypical can later re-apply variable values to it.
 * Drawing-level flags live in the database summary info custom properties.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentCollection = Autodesk.AutoCAD.ApplicationServices.DocumentCollection;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;

namespace Fentavex.TypicalManager.AddIn.AutoCAD
{
    /// <summary>
    /// Each create or open call overwrites the document, database and file name fields, so one
    /// instance follows one drawing at a time.
    /// </summary>
    internal class TmAutoCadDrawing : IDisposable
    {
        /// <summary>
        /// Set to true only by GetDocumentByFileName when the file was already open in the editor,
        /// and never reset. SaveAndClose reads it so that it leaves such a document open.
        /// </summary>
        private bool _DocumentWasOpened;
        /// <summary>
        /// Captured when the instance is built. Dispose sets it to null, so no method that goes
        /// through it can run after disposal.
        /// </summary>
        private DocumentCollection _DocumentCollection = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        /// <summary>
        /// Stays null after OpenFileInMemory reads a file from disk. In that case only _MyDatabase
        /// is set, and Dispose disposes the database itself.
        /// </summary>
        private Document _MyDocument;
        private Database _MyDatabase;
        /// <summary>
        /// Target path for SaveAs, the value stored under the generated flag, and the key passed
        /// when project page properties are updated.
        /// </summary>
        private string _FileName = null;
        /// <summary>
        /// Folder searched for typical drawings, each named "&lt;typical name&gt;.dwg".
        /// </summary>
        private readonly string _TypicalDirectory;
        /// <summary>
        /// Recreated on every InsertTypical. It is filled by the ObjectAppended handler and by
        /// ProcessExistingXData, and read by ProcessAddedObjects.
        /// </summary>
        private List<ObjectId> _AddedObjects;

        /// <summary>
        /// Name of the data reg app that wraps the typical data
        /// </summary>
        private const string XData_TYPICAL_GUID = "TypicalManagerTypicalGUID";

        /// <summary>
        /// Name of the data reg app that wraps the variable data
        /// </summary>
        private const string XData_VARIABLE_GUID = "TypicalManagerVariableGUID";

        /// <summary>
        /// Any text containing this marker is treated as a template. Its stored copy is later run
        /// through AttributeUpdateVariable.
        /// </summary>
        private const string VARIABLE_PLACEHOLDER_PREFIX = "<%";

        /// <summary>
        /// An XData app name starting with this prefix can become an attribute tag once the prefix
        /// is removed.
        /// </summary>
        private const string VIA_WD_PREFIX = "VIA_WD_";

        /// <summary>
        /// Keys are matched with StartsWith, so an app name such as "VIA_WD_CATX" also counts as
        /// "VIA_WD_CAT".
        /// </summary>
        private readonly List<string> VIA_WD_ForAttributeList = new List<string>()
        {
            "VIA_WD_WDBLKNAM",
            "VIA_WD_UM",
            "VIA_WD_MFG",
            "VIA_WD_CNT",
            "VIA_WD_CAT",
            "VIA_WD_ASSYCODE"
        };


        /// <summary>
        /// Opens nothing. A create or open method has to be called before any member that touches
        /// the document or database.
        /// </summary>
        internal TmAutoCadDrawing(string typicalDirectory)
        {
            _TypicalDirectory = typicalDirectory;
        }

        /// <summary>
        /// Create a new drawing
        /// </summary>
        /// <param name="fileName">The location of the file</param>
        /// <param name="templateFileName">The location of the used template file</param>
        public void CreateNewDrawing(string fileName, string templateFileName)
        {
            // The catch only rethrows. If Add fails, the fields keep their old values. If a later
            // step fails, _MyDocument and _MyDatabase already point at the new document.
            try
            {
                // The new document is built from the template. It is written to fileName only
                // later, by SaveAndClose.
                _MyDocument = _DocumentCollection.Add(templateFileName);
                _MyDatabase = _MyDocument.Database;
                _FileName = fileName;

                // The lock is taken on the new document; the summary info is
                // written before the new document becomes active.
                using (_MyDocument.LockDocument())
                {
                    // Must come after the three assignments above, because SetIsGenerated checks
                    // both fields and stores _FileName as the property value.
                    SetIsGenerated();
                    _DocumentCollection.MdiActiveDocument = _MyDocument;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the page values into the attributes of every WD_M block reference. The selection
        /// runs in the active document while the transaction runs on _MyDatabase, so the two must
        /// be the same drawing, as they are after CreateNewDrawing or OpenFile. The method returns
        /// without change for a null page or when no document is held, as after an in-memory open.
        /// </summary>
        public void SetPageProperties(ElectricalPage electricalPage)
        {
            //First select all wd_m blocks!
            if (electricalPage == null || _MyDocument == null)
            {
                return;
            }

            Editor edit = _DocumentCollection.MdiActiveDocument.Editor;

            // DXF group code 0 filters on entity type, and "INSERT" is the type name of block
            // references.
            TypedValue[] filter = { new TypedValue(0, "INSERT") };
            PromptSelectionResult sel = edit.SelectAll(new SelectionFilter(filter));

            // A drawing with no block references gives a non-OK status, so nothing is written.
            if (sel.Status != PromptStatus.OK)
            {
                return;
            }

            using (Transaction trans = _MyDatabase.TransactionManager.StartTransaction())
            {
                foreach (SelectedObject id in sel.Value)
                {
                    SetPageProperty(electricalPage, trans, id);
                }

                // One commit covers all updated blocks. An exception before it discards every
                // change.
                trans.Commit();
            }
        }

        /// <summary>
        /// Every selected object is opened for write, even one that is then skipped. The block name
        /// test is exact and case-sensitive, while tags are upper-cased first, so "sheet" matches
        /// "SHEET". Tags not listed keep their text.
        /// </summary>
        private static void SetPageProperty(ElectricalPage electricalPage, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, SelectedObject id)
        {
            if (!(transaction.GetObject(id.ObjectId, OpenMode.ForWrite) is BlockReference blockReference))
            {
                return;
            }

            if (blockReference.Name != "WD_M")
            {
                return;
            }

            foreach (ObjectId attb in blockReference.AttributeCollection)
            {
                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(attb, OpenMode.ForWrite);
                switch (attributeReference.Tag.ToUpper())
                {
                    case "SHEET":
                        attributeReference.TextString = electricalPage.Sheet;
                        break;
                    case "IEC_LOC":
                        attributeReference.TextString = electricalPage.LocationCode;
                        break;
                    case "IEC_INST":
                        attributeReference.TextString = electricalPage.InstallationCode;
                        break;
                    case "IEC_PROJ":
                        attributeReference.TextString = electricalPage.ProjectCode;
                        break;

                }
            }
        }


        /// <summary>
        /// Writes the page descriptions and sections into the project file entry for _FileName.
        /// electricalPage must not be null, because its members are read directly.
        /// </summary>
        internal void SetProjectPageProperties(ElectricalPage electricalPage)
        {
            Core.Utils.AutoCadProjectFileManager.UpdateProjectPageProperties(_FileName, electricalPage.Description1, electricalPage.Description2, electricalPage.Description3, electricalPage.Section, electricalPage.SubSection);
        }

        internal bool IsTypicalManagerGenerated => GetIsTypicalManagerGenerated();

        /// <summary>
        /// Walks the custom properties and returns true as soon as a string key equals the
        /// generated flag. The stored value plays no part.
        /// </summary>
        private bool GetIsTypicalManagerGenerated()
        {
            if (_MyDatabase != null)
            {
                var summaryInfo = _MyDatabase.SummaryInfo;
                
                var idict = summaryInfo.CustomProperties;

                while (idict.MoveNext())
                {
                    if (idict.Key is string)
                    {
                        if (idict.Key.ToString() == DOCUMENT_ISGENERATED)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The builder works on a copy of the summary info. The new property takes effect only when
        /// the copy is assigned back. It is called only from CreateNewDrawing, on a document just
        /// made from a template.
        /// </summary>
        private void SetIsGenerated()
        {
            if (_MyDatabase != null && _MyDocument != null)
            {
                var sib = new DatabaseSummaryInfoBuilder(_MyDatabase.SummaryInfo);
                sib.CustomPropertyTable.Add(DOCUMENT_ISGENERATED, _FileName);
                _MyDatabase.SummaryInfo = sib.ToDatabaseSummaryInfo();
            }
        }

        /// <summary>
        /// Only the presence of this key matters. Its value is the file name written by
        /// SetIsGenerated.
        /// </summary>
        const string DOCUMENT_ISGENERATED = "TypicalManagerGeneratedFile";

        /// <summary>
        /// Holds the template GUID as text. It is written by SetTemplateGuidInDrawing and read by
        /// GetTemplateGuidFromDrawing.
        /// </summary>
        const string DOCUMENT_GENERATEDGUID = "TypicalManagerGeneratedFileGuid";

        /// <summary>
        /// Returns Guid.Empty both when the property is missing and when its text does not parse as
        /// a GUID.
        /// </summary>
        internal static Guid GetTemplateGuidFromDrawing(Database database)
        {
            var sib = new DatabaseSummaryInfoBuilder(database.SummaryInfo);
            if (sib.CustomPropertyTable.Contains(DOCUMENT_GENERATEDGUID))
            {
                if (!Guid.TryParse(sib.CustomPropertyTable[DOCUMENT_GENERATEDGUID].ToString(), out Guid guid))
                {
                    return Guid.Empty;
                }

                return guid;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Static form of the generated check for any database. It tests only whether the key is
        /// present.
        /// </summary>
        internal static bool GetIsTypicalManagerGenerated(Database database)
        {
            var sib = new DatabaseSummaryInfoBuilder(database.SummaryInfo);
            return sib.CustomPropertyTable.Contains(DOCUMENT_ISGENERATED);
        }

        /// <summary>
        /// Locks the active document rather than _MyDocument, so the held drawing should be the
        /// active one when this is called.
        /// </summary>
        internal void SetTemplateGuidInDrawing(Guid guid)
        {
            if (_MyDatabase != null && _MyDocument != null)
            {
                using (_DocumentCollection.MdiActiveDocument.LockDocument())
                {
                    SetTemplateGuidInDrawing(_MyDatabase, guid);
                }
            }
        }

        /// <summary>
        /// Updates an existing entry and adds a missing one, so repeated calls keep a single
        /// property. Nothing is stored until the builder result is assigned back to SummaryInfo.
        /// </summary>
        internal static void SetTemplateGuidInDrawing(Database database, Guid guid)
        {
            if (database != null)
            {
                var sib = new DatabaseSummaryInfoBuilder(database.SummaryInfo);
                if (sib.CustomPropertyTable.Contains(DOCUMENT_GENERATEDGUID))
                {
                    sib.CustomPropertyTable[DOCUMENT_GENERATEDGUID] = guid.ToString();
                }
                else
                {
                    sib.CustomPropertyTable.Add(DOCUMENT_GENERATEDGUID, guid.ToString());
                }
                
                database.SummaryInfo = sib.ToDatabaseSummaryInfo();
            }
        }

        /// <summary>
        /// Returns false when the name is empty, when it fails the extension test, or when any step
        /// throws. In those cases Dispose is not called. Because ignoreCase is true, a name such as
        /// "plan.DWG" passes. After a successful save, the document is closed only if this instance
        /// opened it, and the instance is then disposed.
        /// </summary>
        public bool SaveAndClose()
        {
            try
            {
                if (_FileName == string.Empty || (!_FileName.EndsWith(".dwg", true, null) && !_FileName.EndsWith("AutoCAD files (*.dxf)|*.dxf", true, null)))
                {
                    return false;
                }
                // Writes the database in the AC1032 DWG format, keeping the database's security
                // parameters.
                _MyDatabase.SaveAs(_FileName, true, DwgVersion.AC1032, _MyDatabase.SecurityParameters);

                if (!_DocumentWasOpened)
                {
                    // Changes are already on disk, so discarding is enough. After an in-memory
                    // open from disk _MyDocument is null and nothing is closed.
                    _MyDocument?.CloseAndDiscard();
                }

                Dispose();

            }
            catch (System.Exception)
            {
                // A null _FileName also ends up here, because EndsWith throws inside the try.
                return false;
            }
            // Reached only when saving completed without an exception.
            return true;
        }

        /// <summary>
        /// Reuses a document already open under this name or opens the file. The lock is taken on
        /// the document active before the switch.
        /// </summary>
        internal void OpenFile(string fileName)
        {
            _FileName = fileName;
            _MyDocument = GetDocumentByFileName(fileName);
            _MyDatabase = _MyDocument.Database;
            using (_DocumentCollection.MdiActiveDocument.LockDocument())
            {
                _DocumentCollection.MdiActiveDocument = _MyDocument;
            }
        }

        /// <summary>
        /// Open the file in memory (without opening in AutoCAD UI)
        /// This is the fastest way to open as AutoCAD doesn't draw anything
        /// </summary>
        /// <param name="fileName">The location of the file</param>
        internal void OpenFileInMemory(string fileName)
        {
            _FileName = fileName;
            _MyDocument = null;

            foreach (Document doc in _DocumentCollection)
            {
                if (doc.Name.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    _MyDatabase = doc.Database;
                    _MyDocument = doc;
                    return;
                }
            }

            // The first false argument builds the database without default objects, since
            // ReadDwgFile fills it from the file.
            _MyDatabase = new Database(false, true);
            _MyDatabase.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, null);
            // CloseInput(true) loads every object into memory and releases the file, so the
            // drawing on disk is no longer held.
            _MyDatabase.CloseInput(true);
        }

        /// <summary>
        /// Discards unsaved edits. It needs a document, so it cannot be used after an in-memory
        /// open from disk, where _MyDocument is null.
        /// </summary>
        public void Close()
        {
            _MyDocument.CloseAndDiscard();
            Dispose();
        }

        /// <summary>
        /// Document names are compared with the path ignoring case. A match marks the document as
        /// already open, and otherwise the file is opened writable, because the second argument is
        /// false.
        /// </summary>
        private Document GetDocumentByFileName(string fileName)
        {
            foreach (Document doc in _DocumentCollection)
            {
                if (doc.Name.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    _DocumentWasOpened = true;
                    return doc;
                }
            }

            return _DocumentCollection.Open(fileName, false);
        }

        /// <summary>
        /// Guids already on the page are read before inserting, so entities that carry them are
        /// left untouched afterwards. Returns false only when the typical drawing file is missing.
        /// A LISP call that inserts nothing still returns true.
        /// </summary>
        internal bool InsertTypical(ElectricalTypical electricalTypical)
        {
            List<string> existingGuids = GetAllTypicalGuidsFromPage();

            try
            {
                // Check if the file exists before inserting
                string typicalPath = $@"{_TypicalDirectory}\{electricalTypical.Name}.dwg";

                if (System.IO.File.Exists(typicalPath))
                {
                    // A fresh list, so ids from an earlier insert are not processed again.
                    _AddedObjects = new List<ObjectId>();

                    // Subscribed only around the LISP call. The finally block unsubscribes on
                    // every path, including the missing-file path, where removing a handler that
                    // was never added has no effect.
                    _MyDatabase.ObjectAppended += _MyDatabase_ObjectAppended;

                    using (ResultBuffer resBuf = new ResultBuffer())
                    {
                        // The arguments follow the LISP call layout: function name, typical path,
                        // a list holding X and Y, a double, and a 16-bit integer.
                        resBuf.Add(new TypedValue((int)LispDataType.Text, "c:wd_ins_circ2"));
                        resBuf.Add(new TypedValue((int)LispDataType.Text, typicalPath));
                        resBuf.Add(new TypedValue((int)LispDataType.ListBegin, -1));
                        resBuf.Add(new TypedValue((int)LispDataType.Double, electricalTypical.XValue));
                        resBuf.Add(new TypedValue((int)LispDataType.Double, electricalTypical.YValue));
                        resBuf.Add(new TypedValue((int)LispDataType.ListEnd, -1));
                        resBuf.Add(new TypedValue((int)LispDataType.Double, 1d));
                        // The option mask is parsed from a base-2 literal.
                        int optionsMask = Convert.ToInt32("0100011", 2);

                        resBuf.Add(new TypedValue((int)LispDataType.Int16, optionsMask));

                        // Every entity appended to _MyDatabase while this call runs is captured by
                        // _MyDatabase_ObjectAppended.
                        Application.Invoke(resBuf);
                    }

                }
                else
                {
                    return false;
                }
            }
            finally
            {
                _MyDatabase.ObjectAppended -= _MyDatabase_ObjectAppended;
            }

            // Runs outside the try, so only on the path where the typical file existed and the
            // call returned.
            ProcessAddedObjects(electricalTypical, existingGuids);

            return true;
        }

        /// <summary>
        /// One transaction tags every captured entity. The reg apps are registered first, because
        /// XData can only carry registered app names. The loop goes by index and re-reads Count,
        /// because ProcessExistingXData appends new attribute ids during the loop, and those ids
        /// get tagged too. An exception on one entity is swallowed, so the rest are still
        /// processed.
        /// </summary>
        private void ProcessAddedObjects(ElectricalTypical electricalTypical, List<string> existingGuids)
        {
            using (Transaction transaction = _MyDatabase.TransactionManager.StartTransaction())
            {
                InitializeRegAppTable(transaction);

                for (int i = 0; i < _AddedObjects.Count; i++)
                {
                    try
                    {
                        using (Entity acadEntity = transaction.GetObject(_AddedObjects[i], OpenMode.ForWrite) as Entity)
                        using (Entity read = transaction.GetObject(_AddedObjects[i], OpenMode.ForRead) as Entity)
                        {
                            // Non-entities and ids that fail to open are skipped.
                            if (acadEntity == null || read == null)
                            {
                                continue;
                            }

                            ProcessAddedObject(electricalTypical, existingGuids, transaction, acadEntity, read);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Leaves an entity alone when its typical XData already holds a GUID that was on the page
        /// before the insert. Otherwise it is tagged with the new typical.
        /// </summary>
        private void ProcessAddedObject(ElectricalTypical electricalTypical, List<string> existingGuids, Transaction transaction, Entity acadEntity, Entity read)
        {
            bool shouldAddXData = true;
            using (ResultBuffer resultBuffer = read.GetXDataForApplication(XData_TYPICAL_GUID))
            {
                if (resultBuffer != null)
                {
                    ResultBufferEnumerator iter = resultBuffer.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        TypedValue value = iter.Current;

                        if (value.TypeCode == (int)DxfCode.ExtendedDataAsciiString && existingGuids.Contains(value.Value.ToString()))
                        {
                            shouldAddXData = false;
                            break;
                        }
                    }
                }

                if (shouldAddXData)
                {
                    ProcessAddedAcadEntity(electricalTypical, transaction, acadEntity, read);
                }
            }
        }

        /// <summary>
        /// Block references first have their qualifying VIA_WD XData turned into attributes. The
        /// typical GUID app is then written, followed by the variable app for text that holds a
        /// placeholder.
        /// </summary>
        private void ProcessAddedAcadEntity(ElectricalTypical electricalTypical, Transaction transaction, Entity acadEntity, Entity read)
        {
            using (ResultBuffer XData = new ResultBuffer())
            {
                if (read != null && read.XData != null)
                {
                    ProcessExistingXData(read.XData, acadEntity, transaction);
                }

                XData.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, XData_TYPICAL_GUID));
                // The GUID is stored as text, in the same form that
                // GetTypicalGuidFromAutoCADEntity parses.
                XData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, electricalTypical.Guid));

                // AttributeReference derives from DBText, so attributes created by
                // ProcessExistingXData also take the DBText branch.
                switch (acadEntity)
                {
                    case MText mText:
                        ProcessVariable(electricalTypical, mText, XData);
                        break;
                    case DBText dbText:
                        ProcessVariable(electricalTypical, dbText, XData);
                        break;
                    case Dimension dimension:
                        ProcessVariable(electricalTypical, dimension, XData);
                        break;
                }

                // The buffer replaces the XData of the apps it names.
                acadEntity.XData = XData;
            }
        }

        /// <summary>
        /// The test and the stored template use Text, while the substituted result is written to
        /// Contents. If VariableValues maps "&lt;%A%&gt;" to "M1", text "&lt;%A%&gt; 5kW" becomes
        /// "M1 5kW" and "&lt;%A%&gt; 5kW" is kept in the variable app.
        /// </summary>
        private static void ProcessVariable(ElectricalTypical electricalTypical, MText mText, ResultBuffer XData)
        {
            if (mText.Text.Contains(VARIABLE_PLACEHOLDER_PREFIX))
            {
                string currentAttributeValue = mText.Text;
                mText.Contents = AttributeUpdateVariable(currentAttributeValue, electricalTypical.VariableValues);

                XData.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, XData_VARIABLE_GUID));
                XData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, currentAttributeValue));
            }
        }

        /// <summary>
        /// Same flow as the MText overload, working on TextString. Attribute references reach this
        /// overload as well.
        /// </summary>
        private static void ProcessVariable(ElectricalTypical electricalTypical, DBText dbText, ResultBuffer XData)
        {
            if (dbText.TextString.Contains(VARIABLE_PLACEHOLDER_PREFIX))
            {
                string currentAttributeValue = dbText.TextString;
                dbText.TextString = AttributeUpdateVariable(currentAttributeValue, electricalTypical.VariableValues);

                XData.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, XData_VARIABLE_GUID));
                XData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, currentAttributeValue));
            }
        }

        /// <summary>
        /// Same flow, working on the dimension's override text. A dimension with no override text
        /// is left unchanged.
        /// </summary>
        private static void ProcessVariable(ElectricalTypical electricalTypical, Dimension dimension, ResultBuffer XData)
        {
            if (dimension.DimensionText.Contains(VARIABLE_PLACEHOLDER_PREFIX))
            {
                string currentAttributeValue = dimension.DimensionText;
                dimension.DimensionText = AttributeUpdateVariable(currentAttributeValue, electricalTypical.VariableValues);

                XData.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, XData_VARIABLE_GUID));
                XData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, currentAttributeValue));
            }
        }

        /// <summary>
        /// The table is opened for read and upgraded only when one of the two app names is missing.
        /// An existing drawing usually needs no write.
        /// </summary>
        private void InitializeRegAppTable(Transaction transaction)
        {
            RegAppTable regAppTable = transaction.GetObject(_MyDatabase.RegAppTableId, OpenMode.ForRead) as RegAppTable;
            
            if (!regAppTable.Has(XData_TYPICAL_GUID))
            {
                var regAppTableRecord = new RegAppTableRecord
                {
                    Name = XData_TYPICAL_GUID
                };

                regAppTable.UpgradeOpen();
                regAppTable.Add(regAppTableRecord);
                // Without this, the new record would not be committed with the transaction.
                transaction.AddNewlyCreatedDBObject(regAppTableRecord, true);
            }

            if (!regAppTable.Has(XData_VARIABLE_GUID))
            {
                var regAppTableRecord = new RegAppTableRecord
                {
                    Name = XData_VARIABLE_GUID
                };

                regAppTable.UpgradeOpen();
                regAppTable.Add(regAppTableRecord);
                transaction.AddNewlyCreatedDBObject(regAppTableRecord, true);
            }
        }

        /// <summary>
        /// Only block references are handled. Each XData app group whose name is one of the listed
        /// VIA_WD keys, and whose first string contains "&lt;%", becomes an invisible attribute.
        /// The attribute is placed at the block position on layer 0 with the current text style,
        /// and its text is the template. That app's XData is then removed from the block.
        /// </summary>
        private void ProcessExistingXData(ResultBuffer XData, Entity acadEntity, Transaction transaction)
        {
            if (!(acadEntity is BlockReference block))
            {
                return;
            }

            if (XData == null || block == null)
            {
                return;
            }

            // Group boundaries are the app name entries (code 1001).
            var xtypes = SplitXDataByDataRegAppName(XData);

            foreach (var xtype in xtypes)
            {
                // Takes the group's app name. The first text value (code 1000) in the group
                // becomes the candidate attribute text.
                string key = xtype.First(x => x.TypeCode == (int)DxfCode.ExtendedDataRegAppName).Value.ToStringNullSafe();
                TypedValue typedValue = xtype.FirstOrDefault(x => x.TypeCode == (int)DxfCode.ExtendedDataAsciiString);
                string value = typedValue.Value.ToStringNullSafe();

                bool isVIA_WD = IsAttributeReferenceNeededForVIA_WD_XDataKey(key);

                if (isVIA_WD && value != null && value.Contains(VARIABLE_PLACEHOLDER_PREFIX))
                {
                    // For example, key "VIA_WD_MFG" gives the tag "MFG".
                    string attribName = key.Remove(0, VIA_WD_PREFIX.Length);

                    using (AttributeReference attRef = new AttributeReference())
                    {
                        attRef.Position = block.Position;
                        attRef.Invisible = true;
                        attRef.Tag = attribName;
                        attRef.TextString = value;
                        attRef.Justify = AttachmentPoint.BaseLeft;

                        attRef.SetLayerId(_MyDatabase.LayerZero, true);
                        attRef.TextStyleId = _MyDatabase.Textstyle;

                        block.AttributeCollection.AppendAttribute(attRef);
                        transaction.AddNewlyCreatedDBObject(attRef, true);
                        // Recording the id makes the running ProcessAddedObjects loop tag this
                        // attribute and substitute its placeholders.
                        _AddedObjects.Add(attRef.ObjectId);
                    }

                    // Remove unnecessary XData
                    using (ResultBuffer resultBuffer = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, key)))
                    {
                        // XData holding only an app name clears that app's data from the entity.
                        acadEntity.XData = resultBuffer;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a new group at each app name entry. For example, [1001 A, 1000 x, 1001 B, 1000 y]
        /// becomes [[A, x], [B, y]]. Entries before the first app name form a group of their own,
        /// and an empty buffer yields an empty list.
        /// </summary>
        private static List<List<TypedValue>> SplitXDataByDataRegAppName(ResultBuffer XData)
        {
            List<List<TypedValue>> xtypes = new List<List<TypedValue>>();
            var buffer = new List<TypedValue>();
            var iter = XData.GetEnumerator();
            while (iter.MoveNext())
            {
                var itype = iter.Current;

                if (itype.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                {
                    if (buffer.Any())
                    {
                        xtypes.Add(buffer);
                    }
                    buffer = new List<TypedValue>();
                }

                buffer.Add(itype);
            }

            if (buffer.Any())
            {
                xtypes.Add(buffer);
            }

            return xtypes;
        }

        /// <summary>
        /// True only for a non-empty key that starts with "VIA_WD_" and with one of the listed
        /// prefixes.
        /// </summary>
        private bool IsAttributeReferenceNeededForVIA_WD_XDataKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            if (!key.StartsWith(VIA_WD_PREFIX))
            {
                return false;
            }

            var findKey = VIA_WD_ForAttributeList.Any(x => key.StartsWith(x));

            if (findKey)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the entities of one typical through a selection in the active document. It
        /// rewrites their text from the stored template using the current variable values.
        /// AccessViolationException is caught and ignored, so that failure leaves the method
        /// quietly.
        /// </summary>
        internal void UpdateTypical(ElectricalTypical electricalTypical)
        {
            var objectIds = GetTypicalObjectByGuid(electricalTypical.Guid.ToString());

            try
            {
                // Returns before starting a transaction when the database has no transaction
                // manager.
                if(_MyDatabase.TransactionManager == null)
                {
                    return;
                }

                using (Transaction transaction = _MyDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId objectId in objectIds)
                    {
                        Entity acadEntity = transaction.GetObject(objectId, OpenMode.ForRead) as Entity;
                        SetEntityValue(electricalTypical, acadEntity, transaction);
                    }

                    transaction.Commit();
                }
            }
            catch (AccessViolationException)
            {
            }
        }

        /// <summary>
        /// Each entity is opened for read and upgraded only when its stored template holds a
        /// placeholder. Substitution always starts from the stored template, not the current text,
        /// so it can be repeated. For example, a template "&lt;%A%&gt;" first shown as "M1" becomes
        /// "M2" once A maps to "M2".
        /// </summary>
        private void SetEntityValue(ElectricalTypical electricalTypical, Entity entity, Transaction transaction)
        {
            string XDataString;
            switch (entity)
            {
                case MText mText:
                    XDataString = EntityGetVariablePlaceholder(mText);

                    if (XDataString.Contains(VARIABLE_PLACEHOLDER_PREFIX))
                    {
                        mText.UpgradeOpen();
                        mText.Contents = AttributeUpdateVariable(XDataString, electricalTypical.VariableValues);
                    }
                    return;

                case DBText dbText:
                    XDataString = EntityGetVariablePlaceholder(dbText);

                    if (XDataString.Contains(VARIABLE_PLACEHOLDER_PREFIX))
                    {
                        dbText.UpgradeOpen();
                        dbText.TextString = AttributeUpdateVariable(XDataString, electricalTypical.VariableValues);
                    }
                    return;

                case Dimension dimension:
                    XDataString = EntityGetVariablePlaceholder(dimension);

                    if (XDataString.Contains(VARIABLE_PLACEHOLDER_PREFIX))
                    {
                        dimension.UpgradeOpen();
                        dimension.DimensionText = AttributeUpdateVariable(XDataString, electricalTypical.VariableValues);
                    }
                    return;

                // Block references carry no template of their own. Each of their attributes is
                // updated from the template stored on the attribute.
                case BlockReference block:
                    foreach (ObjectId attributeId in block.AttributeCollection)
                    {
                        var attributeReference = transaction.GetObject(attributeId, OpenMode.ForRead) as AttributeReference;
                        XDataString = EntityGetVariablePlaceholder(attributeReference);

                        if (XDataString.Contains(VARIABLE_PLACEHOLDER_PREFIX))
                        {
                            attributeReference.UpgradeOpen();
                            attributeReference.TextString = AttributeUpdateVariable(XDataString, electricalTypical.VariableValues);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces each key in dictionary order, ignoring case. The result of one replacement is
        /// searched again for later keys, so a value that contains another key gets replaced too.
        /// </summary>
        private static string AttributeUpdateVariable(string XDataString, Dictionary<string, string> attributes)
        {
            foreach (var attribute in attributes)
            {
                XDataString = XDataString.Replace(attribute.Key, attribute.Value, StringComparison.CurrentCultureIgnoreCase);
            }
            return XDataString;
        }

        /// <summary>
        /// Returns the first text value in the variable app, which is the template saved at insert
        /// time. It returns an empty string when the entity is null or has no such XData.
        /// </summary>
        private string EntityGetVariablePlaceholder(Entity autoCadEntity)
        {
            if (autoCadEntity == null)
            {
                return string.Empty;
            }

            using (ResultBuffer resultBuffer = autoCadEntity.GetXDataForApplication(XData_VARIABLE_GUID))
            {
                if (resultBuffer == null)
                {
                    return string.Empty;
                }

                var iter = resultBuffer.GetEnumerator();
                while (iter.MoveNext())
                {
                    TypedValue value = iter.Current;

                    if (value.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    {
                        return value.Value as string;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Selecting with an app name filter (code 1001) returns every entity in the active
        /// document that carries typical XData. The first text value of each entity is collected,
        /// and duplicates are skipped. The result is empty when nothing matches.
        /// </summary>
        internal List<string> GetAllTypicalGuidsFromPage()
        {
            var guidList = new List<string>();

            Editor editor = _DocumentCollection.MdiActiveDocument.Editor;
            TypedValue[] filter = { new TypedValue((int)DxfCode.ExtendedDataRegAppName, XData_TYPICAL_GUID) };
            PromptSelectionResult selection = editor.SelectAll(new SelectionFilter(filter));

            if (selection.Status != PromptStatus.OK)
            {
                return guidList;
            }

            var objectIds = selection.Value;

            using (Transaction transaction = _MyDatabase.TransactionManager.StartTransaction())
            {
                foreach (SelectedObject objectId in objectIds)
                {
                    using (Entity acadEntity = transaction.GetObject(objectId.ObjectId, OpenMode.ForRead) as Entity)
                    {
                        if (acadEntity == null)
                        {
                            continue;
                        }

                        using (ResultBuffer resultBuffer = acadEntity.GetXDataForApplication(XData_TYPICAL_GUID))
                        {
                            var iter = resultBuffer.GetEnumerator();
                            while (iter.MoveNext())
                            {
                                TypedValue value = iter.Current;

                                if (value.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                {
                                    if (guidList.Contains(value.Value.ToString()))
                                    {
                                        break;
                                    }

                                    guidList.Add(value.Value.ToString());
                                    break;
                                }
                            }
                        }
                    }
                }

                return guidList;
            }
        }

        /// <summary>
        /// Erased entities are opened too, because the third argument is true, and then skipped.
        /// Block references are deleted through the LISP function c:wd_delsym_main with their
        /// object id. Every other entity is erased directly. All changes commit together.
        /// </summary>
        internal void RemoveTypical(string guid)
        {
            var objectIds = GetTypicalObjectByGuid(guid);

            using (Transaction transaction = _MyDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId objectId in objectIds)
                {
                    Entity acadEntity = transaction.GetObject(objectId, OpenMode.ForWrite, true) as Entity;

                    if (acadEntity == null)
                    {
                        continue;
                    }

                    if (acadEntity.IsErased)
                    {
                        continue;
                    }

                    // If object is a block reference, need special treatment, by calling the WD delete function
                    if (acadEntity is BlockReference)
                    {
                        using (ResultBuffer resacad = new ResultBuffer())
                        {
                            resacad.Add(new TypedValue((int)LispDataType.Text, "c:wd_delsym_main"));
                            resacad.Add(new TypedValue((int)LispDataType.ObjectId, objectId));
                            Application.Invoke(resacad);
                        }
                    }
                    else
                    {
                        acadEntity.Erase();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Scans model space only. Each result holds the typical GUID, the stored template text and
        /// the current text. Block references contribute through their attributes. Entities without
        /// a typical GUID or a template are left out, and a missing database gives an empty list.
        /// </summary>
        internal List<Tuple<Guid, string, string>> GetTypicalVariableData()
        {
            if (_MyDatabase == null)
            {
                return new List<Tuple<Guid, string, string>>();
            }

            using (Transaction transaction = _MyDatabase.TransactionManager.StartTransaction())
            {
                BlockTableRecord modelSpace = (BlockTableRecord)transaction.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(_MyDatabase), OpenMode.ForRead);
                var variableData = new List<Tuple<Guid, string, string>>();

                foreach (ObjectId id in modelSpace)
                {
                    Entity acadEntity = (Entity)transaction.GetObject(id, OpenMode.ForRead);

                    if (acadEntity == null)
                    {
                        continue;
                    }

                    if (acadEntity is BlockReference block)
                    {
                        // Always check attribute data
                        GetBlockData(block, transaction, variableData);
                    }
                    else
                    {
                        Tuple<Guid, string, string> tuple = GetVariableDataFromEntity(acadEntity);

                        if (tuple != null)
                        {
                            variableData.Add(tuple);
                        }
                    }
                }
                return variableData;
            }
        }

        private void GetBlockData(BlockReference block, Transaction transaction, List<Tuple<Guid, string, string>> variableData)
        {
            foreach (ObjectId attribute in block.AttributeCollection)
            {
                if (transaction.GetObject(attribute, OpenMode.ForRead) is AttributeReference attributeReference && attributeReference != null)
                {
                    Tuple<Guid, string, string> tuple = GetVariableDataFromEntity(attributeReference);

                    if (tuple != null)
                    {
                        variableData.Add(tuple);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the typical XData holds no parsable GUID or the variable app holds no
        /// template. For attributes, the DBText branch supplies the current text.
        /// </summary>
        private Tuple<Guid, string, string> GetVariableDataFromEntity(Entity entity)
        {
            Guid typicalGuid = GetTypicalGuidFromAutoCADEntity(entity);

            if (typicalGuid == Guid.Empty)
            {
                return null;
            }

            string variablePlaceholder = EntityGetVariablePlaceholder(entity);
            if (variablePlaceholder.IsNullOrEmpty())
            {
                return null;
            }

            string value = string.Empty;

            switch (entity)
            {
                case MText mText:
                    value = mText.Contents;
                    break;
                case DBText dbText:
                    value = dbText.TextString;
                    break;
                case Dimension dimension:
                    value = dimension.DimensionText;
                    break;
            }

            return new Tuple<Guid, string, string>(typicalGuid, variablePlaceholder, value);
        }

        /// <summary>
        /// Compares Guid.ToString(), which gives the lowercase hyphenated form, with the given
        /// string by exact equality. An uppercase or braced GUID string therefore matches nothing.
        /// The transaction is only read from and is never committed.
        /// </summary>
        private List<ObjectId> GetTypicalObjectByGuid(string guid)
        {
            var objectIds = new List<ObjectId>();
            Editor editor = _DocumentCollection.MdiActiveDocument.Editor;
            TypedValue[] filter = { new TypedValue((int)DxfCode.ExtendedDataRegAppName, XData_TYPICAL_GUID) };
            PromptSelectionResult selection = editor.SelectAll(new SelectionFilter(filter));

            if (selection.Status != PromptStatus.OK)
            {
                return objectIds;
            }

            var selectionset = selection.Value;

            using (Transaction transaction = _MyDatabase.TransactionManager.StartTransaction())
            {
                foreach (SelectedObject objectId in selectionset)
                {
                    Entity acadEntity = transaction.GetObject(objectId.ObjectId, OpenMode.ForRead) as Entity;

                    if (GetTypicalGuidFromAutoCADEntity(acadEntity).ToString() == guid)
                    {
                        objectIds.Add(objectId.ObjectId);
                    }
                }
            }

            return objectIds;
        }

        /// <summary>
        /// Returns the first text value that parses as a GUID, or Guid.Empty when there is none or
        /// the app is absent.
        /// </summary>
        private Guid GetTypicalGuidFromAutoCADEntity(Entity entity)
        {
            using (ResultBuffer resultBuffer = entity.GetXDataForApplication(XData_TYPICAL_GUID))
            {
                if (resultBuffer != null)
                {
                    var iter = resultBuffer.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        TypedValue value = iter.Current;
                        if (value.TypeCode == (int)DxfCode.ExtendedDataAsciiString && Guid.TryParse(value.Value.ToString(), out Guid guid))
                        {
                            return guid;
                        }
                    }
                }

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Only entities are recorded. Other objects appended during the LISP call, such as table
        /// records, are ignored.
        /// </summary>
        private void _MyDatabase_ObjectAppended(object sender, ObjectEventArgs e)
        {
            if (e.DBObject is Entity)
            {
                _AddedObjects.Add(e.DBObject.ObjectId);
            }
        }

        /// <summary>
        /// Runs the cleanup and suppresses finalization. The instance keeps no usable state
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the document wrapper, and the database only when no document owns it, and
        /// clears the captured ids; the instance cannot be used afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _MyDocument?.Dispose();
            if (_MyDocument == null)
            {
                _MyDatabase?.Dispose();
            }

            _MyDocument = null;
            _MyDatabase = null;
            _DocumentCollection = null;
            _AddedObjects?.Clear();
        }
    }
}
