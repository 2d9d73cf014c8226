namespace IgesViewer
{
	/// <summary>
	/// Zusammenfassung für I208.
	/// </summary>
	public class I208
	{
		/// <summary>
		/// Holds no data, so constructing it has no effect.
		/// </summary>
		public I208()
		{
			
		}
	}
}
