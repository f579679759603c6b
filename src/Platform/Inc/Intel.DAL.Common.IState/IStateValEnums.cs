using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState
{
	/// <summary>
	/// Translates between encoded bit values and enum strings with descriptions, in both
	/// directions.
	/// </summary>
	public interface IStateValEnums
	{
		string Description { get; }
		bool IsSimple { get; }

		string TranslateValue(BitData value);
		/// <summary>
		/// The Try forms return the description too, through an out argument.
		/// </summary>
		bool TryTranslateValue(BitData value, out string enumString, out string description);
		DataStore TranslateString(string str);
		bool TryTranslateString(string enumString, out BitData value, out string description);

		/// <summary>
		/// In the spec below, the entries pair up by position: RED has encoded value 3, and GREEN
		/// has 2.
		/// </summary>
		DataStore[] GetValueKeys();
		string[] GetEnumStrings();
		string[] GetEnumDescriptions();
	}

	// ValEnums Node Props element spec
	// <ValEnum description="Valid Orders">
	//		<ValEnums>YELLOW, RED, GREEN</ValEnums>
	//		<ValEnumsEncodedValues>0,3,2</ValEnumsEncodedValues>
	//		<ValEnumsDescriptions>Yellow Cabs / Not For Hire</ValEnumsDescription>
	//		<ValEnumsDescriptions>Ambulance</ValEnumsDescription>
	//		<ValEnumsDescriptions>Stop Lights</ValEnumsDescription>
	//	</ValEnum>

}
