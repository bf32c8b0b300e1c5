/*
 * Declares eight delegate types, each taking a sender object and one event-argument type from the
 * Utils.Events namespace; a subscriber must take exactly that argument type, whatever the
 * delegate's name.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.Utils.Events;

namespace App
{
	public delegate void ProductChangedHandler(object sender, ValueEventArgs e);

	public delegate void AttributeChangedHandler(object sender, MessageEventArgs e);

	public delegate void ImportProgressHandler(object sender, CollectionEventArgs e);

	/// <summary>
	/// Generic: T fixes the element type of the event arguments, so ValueChangedHandler&lt;int&gt;
	/// and ValueChangedHandler&lt;string&gt; are distinct delegate types.
	/// </summary>
	public delegate void ValueChangedHandler<T>(object sender, GenericCollectionEventArgs<T> e);

	public delegate void ExportHandler(object sender, AcceptedCollectionEventArgs e);

	public delegate void SelectionChangedHandler(object sender, TextMessageEventArgs e);

	public delegate void LocationChangedHandler(object sender, WaitProgressEventArgs e);

	public delegate void TagChangedHandler(object sender, PercentageEventArgs e);
}
