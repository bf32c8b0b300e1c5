namespace Fentavex.TypicalManager.Common.UI.Enums
{
	/// <summary>
	///     Represents button selection
	/// </summary>
	/// <remarks>
	///     <para>Buttons that are shown in the Form.Dialog and which buttons are connected with which enumeration:</para>
	///     <list type="table">
	///         <listheader>
	///             <term>Buttons</term>
	///             <description>FormDialogSelection</description>
	///         </listheader>
	///         <item>
	///             <term>None</term>
	///             <description>
	///                 <see cref="None" />
	///             </description>
	///         </item>
	///         <item>
	///             <term>Ok</term>
	///             <description>
	///                 <see cref="Ok" />
	///             </description>
	///         </item>
	///         <item>
	///             <term>Ok and Cancel</term>
	///             <description>
	///                 <see cref="Ok" /> and <see cref="Cancel" />
	///             </description>
	///         </item>
	///         <item>
	///             <term>Yes, No and Cancel</term>
	///             <description>
	///                 <see cref="Yes" />, <see cref="No" /> and <see cref="Cancel" />
	///             </description>
	///         </item>
	///         <item>
	///             <term>Retry and Quit</term>
	///             <description>
	///                 <see cref="Retry" /> and <see cref="Abort" />
	///             </description>
	///         </item>
	///         <item>
	///             <term>Yes, YesToAll, No, NoToAll and Cancel</term>
	///             <description>
	///                 <see cref="Yes" />, <see cref="YesAll" />, <see cref="No" />, <see cref="NoAll" /> and
	///                 <see cref="Cancel" />
	///             </description>
	///         </item>
	///         <item>
	///             <term>Yes and No</term>
	///             <description>
	///                 <see cref="Yes" /> and <see cref="No" />
	///             </description>
	///         </item>
	///     </list>
	/// </remarks>
	public enum FormDialogSelection
	{
		/// <summary>
		/// Returned for a dialog with no buttons. Save and Discard in SaveDiscardCancel map to Yes
		/// and No, and Quit in RetryQuit maps to Abort.
		/// </summary>
		None,
		Ok,
		Cancel,
		Abort,
		Retry,
		Ignore,
		Yes,
		No,
		YesAll,
		NoAll,
		// The names the client's message form uses for the same selections.
		YesToAll = YesAll,
		NoToAll = NoAll,
		Skip = No,
		SkipAll = NoAll
	}
}
