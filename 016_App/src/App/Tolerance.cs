namespace App
{
	/// <summary>
	/// A single double constant, compiled into each place that uses it.
	/// </summary>
	public static class Tolerance
	{
		public const double NegligibleValue = 1E-20;
	}
}
