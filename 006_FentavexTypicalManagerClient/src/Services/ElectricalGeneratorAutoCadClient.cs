extern alias Api;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using ApiGenerator = Api::Fentavex.TypicalManager.BusinessLayer.Interfaces.Generators.IElectricalGeneratorAutoCad;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// The AutoCAD tab's generation: the active project's CAD electrical data set (all pages, or the selected pages and
    /// locations), as the API builds it for the add-in, one workbook per top location in the chosen folder, which is returned.
    /// </summary>
    internal sealed class ElectricalGeneratorAutoCadClient : IElectricalGeneratorAutoCad
    {
        private readonly ApiGenerator fGenerator;
        private readonly IProjectService fProjectService;
        private readonly IExcelExporter fExcelExporter;

        public ElectricalGeneratorAutoCadClient(ApiGenerator generator, IProjectService projectService, IExcelExporter excelExporter)
        {
            fGenerator = generator;
            fProjectService = projectService;
            fExcelExporter = excelExporter;
        }

        public string CreateDxfFiles(IList<IEntityBase> collection, bool generateSelection, string selectedPath)
        {
            var project = (Project)fProjectService.ActiveProject;
            var dataSet = generateSelection ? fGenerator.GenerateAutoCadElectricalDataSetSelection(collection.ToList(), project) : fGenerator.GenerateAutoCadElectricalDataSet(project);
            foreach (DataTable table in dataSet.Tables)
                fExcelExporter.ExportData(table, Path.Combine(selectedPath, table.TableName + ".xlsx"));
            return selectedPath;
        }
    }
}
