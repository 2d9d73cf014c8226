namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I120.
	/// </summary>
	public class I120
	{
		/// <summary>
		/// Nothing is parsed or drawn for this type.
		/// </summary>
		public I120()
		{
		}
	}
}
