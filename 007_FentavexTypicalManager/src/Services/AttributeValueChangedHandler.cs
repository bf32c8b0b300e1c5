namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Delegate to represent project attribute monitors
  /// </summary>
  internal delegate void AttributeValueChangedHandler(object sender, AttributeValueChangedEventArgs args);
}
