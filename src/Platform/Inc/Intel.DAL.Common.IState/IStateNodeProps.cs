using Intel.DAL.Common.BinaryUtilities;
using System.Collections.Generic;

namespace Intel.DAL.Common.IState
{
	/// <summary>
	/// Node properties: bit indices, permissions, tags, value enums and virtual-value settings.
	/// GetSummary gives a string overview of them.
	/// </summary>
	public interface IStateNodeProps
	{
		IndexList BitIndices { get; }
		

		/// <summary>
		/// Permissions for node based upon property settings by user. 
		/// For state file with binary format, assume all fields other than WO only/FIFO/self-purging bits are EPerm.ReadWriteValid (255).
		/// Others, value can be set in rdl file based on the descriptions.
		/// </summary>
        EPerm Perms { get; }  // configurable property for user

		string Description { get; }

		bool IsDeviceNode { get; }

		int CustomId { get; }

		/// <summary>
		/// A tag is a string name with a string value. HasTag tests only whether the name is
		/// present.
		/// </summary>
		bool HasTag(string tag);
		bool TryGetTagValue(string tag, out string value);
		/// <summary>
		/// Returns the tag names only; GetAllTagPairs also returns each name with its value.
		/// </summary>
		ICollection<string> GetAllInnateTags();
		IEnumerable<KeyValuePair<string, string>> GetAllTagPairs();

		IStateValEnums ValEnums { get; }

		bool IsVirtual { get; }

		string VirtualValueRef { get; }

		string GetSummary();

	}

}
