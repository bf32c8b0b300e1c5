/*
 * Callback that receives the progress arguments ApiSynchronizationService builds from the import
 * service's updates.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;

namespace Fentavex.TypicalManager.Api.Service;

public delegate void SynchronizationProgressHandler(SynchronizationProgressEventArgs e);
