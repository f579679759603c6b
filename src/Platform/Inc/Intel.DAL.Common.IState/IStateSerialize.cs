/*
 * Declares saving and loading of a state tree through streams or file paths, where each call names
 * its format as a string.
 */
using System.IO;
using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState
{
	public interface IStateSerialize
	{
		void Save(Stream stream, string format);

		IStateNav Load(Stream stream, string format);

		void LoadInto(Stream stream, string format);

		void SaveToFile(string filepath, string format);

		IStateNav LoadFile(string filepath, string format);
	}

	/// <summary>
	/// String format names, usable as the format argument of the calls above.
	/// </summary>
	public static class SerializationFormats
	{
		public const string XML = "XML";
		public const string BINARY = "BINARY";
		public const string VCD = "VCD";
		public const string CSV = "CSV";
		public const string FSDB = "FSDB";
	}
}
