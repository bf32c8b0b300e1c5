using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public partial class Project
    {
        /// <summary>The instance records of the products used in this project.</summary>
        public IEnumerable<InstanceProductDE> InstanceProducts => new XPCollection<InstanceProductDE>(Session, CriteriaOperator.Parse("Project = ?", this));
    }
}
