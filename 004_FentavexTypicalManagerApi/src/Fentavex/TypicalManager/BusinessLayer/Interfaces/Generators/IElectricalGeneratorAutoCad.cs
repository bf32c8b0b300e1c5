using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.Interfaces.Generators
{
    /// <summary>
    /// Builds the CAD electrical data set of a project (or of selected pages and locations): one table per location,
    /// a "*PAGE*" row before each page, then its typicals with position, GUID and variable values.
    /// </summary>
    public interface IElectricalGeneratorAutoCad
    {
        DataSet GenerateAutoCadElectricalDataSet(Project project);

        DataSet GenerateAutoCadElectricalDataSetSelection(List<IEntityBase> selection, Project project);
    }
}
