/*
 * INodeResolver maps a Fentavex item to an INodeSource, which exposes an IFilterFormatter node.
 */
namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

	internal interface INodeSource
	{
		IFilterFormatter Node { get; }
	}

	internal interface INodeResolver
	{
		INodeSource ResolveNode(IFentavexBase item);
	}
}
