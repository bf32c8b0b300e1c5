/*
 * Contract for editing an IoChannel: each member takes the channel first and applies a
 * configuration, a module, an IO type or a set of channels to it.
 */
namespace Fentavex.TypicalManager.Services
{
	using System.Collections.Generic;

	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	public interface IIoChannelEditor
	{
		void ApplyConfiguration(IoChannel channel, IoChannelConfiguration configuration);

		void AssignModule(IoChannel channel, IModuleIo module);

		void SetIoType(IoChannel channel, IoType ioType);

		void SetChannels(IoChannel channel, IEnumerable<IoChannel> channels);
	}
}
