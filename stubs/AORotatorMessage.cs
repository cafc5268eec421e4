// Stand-in for the maker's AO.Rotator library: one command line from a rotator pipe client.
using System.Globalization;

namespace AO.Rotator
{
	public class AORotatorMessage
	{
		/// <summary>
		/// Reads "Name;Value"; the value is 0 when the line has none.
		/// </summary>
		public AORotatorMessage(string line)
		{
			string[] fields = line.Split(';');
			Name = fields[0];
			float value;
			float.TryParse(fields.Length > 1 ? fields[1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			Value = value;
		}

		public string Name { get; }
		public float Value { get; }
	}
}
