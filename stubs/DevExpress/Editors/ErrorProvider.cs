// Stand-in for DevExpress error provider (DevExpress.XtraEditors.DXErrorProvider): errors per control over WinForms' ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ErrorType { None, Default, Information, Warning, Critical }

	public class ErrorInfo
	{
		public ErrorInfo() { }
		public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
		public string ErrorText { get; set; } = "";
		public ErrorType ErrorType { get; set; }
	}

	public interface IDXDataErrorInfo
	{
		void GetPropertyError(string propertyName, ErrorInfo info);
		void GetError(ErrorInfo info);
	}

	public class DXErrorProvider : Component, ISupportInitialize
	{
		readonly ErrorProvider fProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
		readonly Dictionary<Control, ErrorInfo> fErrors = new Dictionary<Control, ErrorInfo>();
		ContainerControl fContainer;
		object fDataSource;
		public DXErrorProvider() { }
		public DXErrorProvider(IContainer container) : this() { container?.Add(this); }
		public DXErrorProvider(ContainerControl parentControl) : this() { ContainerControl = parentControl; }
		public ContainerControl ContainerControl { get => fContainer; set { fContainer = value; fProvider.ContainerControl = value; UpdateBinding(); } }
		public object DataSource { get => fDataSource; set { fDataSource = value; UpdateBinding(); } }
		public bool HasErrors { get { foreach (var e in fErrors.Values) if (!string.IsNullOrEmpty(e.ErrorText) && e.ErrorType != ErrorType.None) return true; return false; } }
		public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);
		public void SetError(Control control, string errorText, ErrorType errorType)
		{
			if (control == null) return;
			errorText ??= "";
			if (errorText.Length == 0) fErrors.Remove(control); else fErrors[control] = new ErrorInfo(errorText, errorType);
			// Only the text reaches the WinForms provider, so every ErrorType shows the same icon,
			// unlike DevExpress, which picks the icon by error type.
			fProvider.SetError(control, errorText);
		}
		public string GetError(Control control) => control != null && fErrors.TryGetValue(control, out var e) ? e.ErrorText : "";
		public void ClearErrors() { foreach (var c in new List<Control>(fErrors.Keys)) SetError(c, ""); }
		// Asks the bound objects (IDXDataErrorInfo) for the errors of the container's data-bound controls.
		public void UpdateBinding() => RefreshControls();
		public void RefreshControls()
		{
			if (fContainer == null || fDataSource == null) return;
			foreach (var control in AllControls(fContainer))
				foreach (Binding b in control.DataBindings)
				{
					var manager = b.BindingManagerBase;
					// An empty list has no current object (CurrencyManager.Current throws there).
					var current = manager == null || manager.Position < 0 || manager.Count == 0 ? null : manager.Current as IDXDataErrorInfo;
					if (current == null) continue;
					var info = new ErrorInfo();
					current.GetPropertyError(b.BindingMemberInfo.BindingField, info);
					SetError(control, info.ErrorText, info.ErrorType);
				}
		}
		static IEnumerable<Control> AllControls(Control root) { foreach (Control c in root.Controls) { yield return c; foreach (var d in AllControls(c)) yield return d; } }
		public void BeginInit() { }
		public void EndInit() => UpdateBinding();
		protected override void Dispose(bool disposing) { if (disposing) fProvider.Dispose(); base.Dispose(disposing); }
	}
}
