/*
 * Presents ProjectIoService through the ScopedCountHelper and IAttributeCountFormatter types,
 * adding no members or behaviour of its own.
 */
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
	internal class ProjectHardwarePresenter : ProjectIoService, ScopedCountHelper, IAttributeCountFormatter
	{
		/// <summary>
		/// Hands both dependencies unchanged to the base constructor; this class neither stores nor
		/// checks them.
		/// </summary>
		public ProjectHardwarePresenter(INodeResolver nodeResolver, IProjectService projectService) : base(nodeResolver, projectService)
		{
		}
	}
}
