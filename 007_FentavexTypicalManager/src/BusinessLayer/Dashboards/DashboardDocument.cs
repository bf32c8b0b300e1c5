/*
 * Plain record for one dashboard document with name, description, user name, modification time and
 * type. DateModified is a non-nullable DateTime, so an unset row reads as DateTime.MinValue.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardDocument
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Username { get; set; }

        [DXDisplayName(typeof(DashboardDocument), "", "", "Date modified")]
        public DateTime DateModified { get; set; }

        [DXDisplayName(typeof(DashboardDocument), "", "", "Document type")]
        public string DocumentType { get; set; }
    }
}
