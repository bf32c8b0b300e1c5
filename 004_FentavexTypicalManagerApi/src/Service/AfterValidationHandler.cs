/*
 * Callback run after import validation; setting e.Cancel makes the synchronization report false.
 */
using Fentavex.TypicalManager.BusinessLayer.Imports;

namespace Fentavex.TypicalManager.Api.Service;

public delegate void AfterValidationHandler(AfterValidationEventArgs e);
