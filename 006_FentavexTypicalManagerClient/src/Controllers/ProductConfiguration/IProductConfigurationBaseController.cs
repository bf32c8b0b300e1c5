/*
 * Drives a disposable product-structure configuration window. It can be initialized, shown
 * modelessly or as a dialog, given a product, brought to front and closed with or without saving.
 * It raises Closed, Shown and ConfigurationSaved.
 */
using System;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;

/// <summary>
/// Contravariant in TProductStructure, so a controller for a base structure type can be used where
/// one for a derived type is expected.
/// </summary>
public interface IProductConfigurationBaseController<in TProductStructure> : IDisposable
    where TProductStructure : IProductStructureBase
{
    event EventHandler Closed;
    event EventHandler Shown;
    event EventHandler ConfigurationSaved;

    bool SaveChangesAndProceed();
    void CloseWithoutSaving();
    bool Close();
    void Initialize();
    void Show();
    void ShowDialog();
    void SetProduct(TProductStructure productStructure);
    void BringToFront();
    /// <summary>
    /// Compares the given structure with the product currently set.
    /// </summary>
    bool IsEqualToCurrentProduct(TProductStructure productStructure);
}
