using Intel.DAL.Common.BinaryUtilities;
using Intel.DAL.Common.DataTree;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Intel.DAL.Common.IState {
	/// <summary>
	/// Every subclass overrides Copy to return its own type, because an inherited Copy would build
	/// the parent type and drop the subclass fields. Perms starts as ReadAndWrite, so a descriptor
	/// grants both rights until narrowed.
	/// </summary>
	[Serializable]
	public abstract class BindDescriptor
	{
        public EPerm Perms = EPerm.ReadAndWrite;
        public abstract BindDescriptor Copy();
    }

    [Serializable]
    public class BindDescriptorDataStore : BindDescriptor
    {
        public DataStore Data = null;
        public int Offset = 0;

        public override BindDescriptor Copy()
        {
            // A field added to this class must also be set here, or copies fall back to that
            // field's default.
            return new BindDescriptorDataStore { Data = Data, Offset = Offset, Perms = Perms };
        }

		public override string ToString()
		{
			// A null Data prints as "null" rather than throwing.
			return (Data != null ? Data.ToString() : "null") + "  (offset=" + Offset + ")";
		}
    }

    [Serializable]
    public class BindDescriptorObject : BindDescriptor
    {
        public Object Obj = null;

        public override BindDescriptor Copy()
        {
			return new BindDescriptorObject { Obj = Obj, Perms = Perms };
        }

		public override string ToString()
		{
			if (Obj == null)
				return "null";
			return Obj.ToString();
		}
    }

	/// <summary>
	/// Adds support for "virtual value references". A virtual value reference is an SNL expression
	/// that evaluates to a string value. The string is an SNL expression that evaluates to a single 
	/// node which contains the true value for the bound node.
	/// </summary>
	[Serializable]
	public class BindDescriptorDataStoreVirtual : BindDescriptorDataStore
	{
        // It is not expected that you would instantiate this class directly, but rather as a registered binding
		public BindDescriptorDataStoreVirtual(string virtualValueRefSnlExpr)
		{
			// Stored once here; Copy passes the same expression to every copy.
			virtualValueRef = virtualValueRefSnlExpr;
		}

		/// <summary>
		/// Here the navigator is ignored and the call always succeeds with the string given to the
		/// constructor; being virtual, a subclass can work the reference out per navigator or
		/// return false.
		/// </summary>
		public virtual bool TryGetVirtualValueRef(IStateNav navigator, out string virtualValueRefStr)
		{
			virtualValueRefStr = virtualValueRef;
			return true;
		}

		/// <summary>
		/// Overridden so that a copy stays a BindDescriptorDataStoreVirtual and keeps
		/// virtualValueRef; the inherited BindDescriptorDataStore.Copy would return the base type
		/// and lose the expression.
		/// </summary>
		public override BindDescriptor Copy()
		{
			return new BindDescriptorDataStoreVirtual(virtualValueRef) { Data = Data, Offset = Offset, Perms = Perms };
		}

		public override string ToString()
		{
			return "VirtualValueRef=" + virtualValueRef + (Data != null ? Data.ToString() : "null") + "  (offset=" + Offset + ")";
		}

		/// <summary>
		/// Protected, so a subclass overriding TryGetVirtualValueRef can still read the expression
		/// given at construction.
		/// </summary>
		protected string virtualValueRef;
	}

	/// <summary>
	/// All fields are readonly, so a handler sees the values captured when the event arguments were
	/// built.
	/// </summary>
	public class AccessEventArgs : EventArgs {
		public readonly uint EventId;
		public readonly EAccessEvents Eve;
		public readonly IStateNav Node;
		public readonly BitData ValueA;
		public readonly BitData ValueB;
		public AccessEventArgs(uint id, EAccessEvents eve, IStateNav node, BitData valueA, BitData valueB) {
			EventId = id;
			Eve = eve;
			Node = node;
			ValueA = valueA;
			ValueB = valueB;
		}
	}

	/// <summary>
	/// A default instance, such as new AccessEventParameters(), has blocking set to false.
	/// </summary>
	public struct AccessEventParameters
	{
		public AccessEventParameters(bool blocking) 
		{
			this.blocking = blocking;
		}

		public bool blocking;
	};

	/// <summary>
	/// Values are fixed at construction and exposed read-only, but the IndexList is held by
	/// reference, so later changes to the caller's list show through Indices.
	/// </summary>
	[Serializable] 
	public class ValuePredicate {

		public IndexList Indices {
			get { return indices; }
		}
		private IndexList indices;

		public BitData ComparisonValue {
			get { return comparisonValue; }
		}
		private BitData comparisonValue;

		public BitData ComparisonMask {
			get { return comparisonMask; }
		}
		private BitData comparisonMask;

		public ESnlBinaryOperator ComparisonOperator {
			get { return comparisonOperator; }
		}
		private ESnlBinaryOperator comparisonOperator;

		public ValuePredicate(IndexList compIndices, ESnlBinaryOperator compOperator, BitData compValue, BitData compMask) {
			indices = compIndices;
			comparisonOperator = compOperator;
			comparisonValue = compValue;
			comparisonMask = compMask;
		}
	}

	/// <summary>
	/// an entry in the morph dependency resolution cache
	/// </summary>
	[Serializable]
	public class MorphDepResCacheEntry
	{
		public IMorphDependency Dependency;
		public IStateNav StartingNav;
		public ISnlResult Result;
	}

	[Serializable]
	public class CloneVertexArgs
	{
		/// <summary>
		/// Name and Instances stay as in the original only when null, so any non-null value, even
		/// an empty list, replaces them.
		/// </summary>
		public string Name;							// non-null if name should be changed in the replacement vertex
		public IndexList Instances;					// non-null if instances should be changed in the replacement vertex
		public IStateContainer Container = null;	// the destination container (in keep dependency case), or null (in all of the resolve cases)
		public BindDescriptor Binding = null;		// binding that for the clone, or null if no binding for the clone
		public bool IgnoreAdoptedNodes = false;		// true if we should ignore the adopted nodes in the original
		/// <summary>
		/// Both resolve modes default to KeepDependencyProps, so a plain CloneVertexArgs keeps
		/// dependency expressions unless a caller sets otherwise.
		/// </summary>
		public ETreeCopyDepRes ResolveVirtualState = ETreeCopyDepRes.KeepDependencyProps;
		public ETreeCopyDepRes ResolvePolymorphism = ETreeCopyDepRes.KeepDependencyProps;
	}

	[Serializable]
	public class GrowTreeWithSnlArgs
	{

	}

	/// <summary>
	/// WriteCompletion is 0, so it cannot be tested as a bit: HasFlag(WriteCompletion) is true for
	/// every value and (eve &amp; WriteCompletion) is always 0. Only a comparison with == tells it
	/// apart from WriteInvocation.
	/// </summary>
	[Flags] public enum EAccessEvents {
		WriteCompletion = 0,						// event occurs after node has written; must used simple flags OR convention
		WriteInvocation = 1,						// event occurs prior to node writing; must used simple flags OR convention
	}

	/// <summary>
	/// Not [Flags]: CustomEvent is 2, so these are three distinct cases rather than bits to
	/// combine.
	/// </summary>
	public enum ECustomAccessEvents {
		CustomCompletion = 0,						// event occurs after node has written
		CustomInvocation = 1,						// event occurs prior to node writing
		CustomEvent = 2,							// event occurs whenever node is written or changed
	
	}

	/// <summary>
	/// Each member is a distinct power of two so sets combine with |; a new member takes the next
	/// free bit, 1024. For example Tags | Perms | CustomId is 261.
	/// </summary>
	[Flags] public enum EMorphProps {
		None = 0,
		Tags = 1,
		Children = 2,
		Perms = 4,
		ValEnums = 8,
		BitIndices = 16,
		Description = 32,
		VirtualValueRef = 64,
		ExtraPolymorphism = 128,
		CustomId = 256,
		IsVirtual = 512,
	}

	/// <summary>
	/// A separate bit set from EMorphProps: CustomId is 1 here but 256 there, so values cannot be
	/// cast between the two enums.
	/// </summary>
	[Flags] public enum EMorphEffectValueTypes {
		None = 0,
		CustomId = 1,
		Perms = 2,
	}

	/// <summary>
	/// ReadAndWrite is 3; None grants nothing, and a single right is tested with a mask such as (p
	/// &amp; EPerm.Write) != 0.
	/// </summary>
	[Flags] public enum EPerm {
		None = 0,
		Read = 1,
		Write = 2,
		ReadAndWrite = Read | Write,
	}

	/// <summary>
	/// Composite values: Repr is 2 + 4 = 6, VerboseProps is 8 + 16 + 64 + 128 = 216, and All is
	/// 222.
	/// </summary>
	[Flags] public enum EShowFormat {
		Default = 0,
		Indices = 2,
		Value = 4,
		Map = 8,
		Element = 16,
		Tags = 64,
		ValEnums = 128,
		Repr = Indices | Value,
		VerboseProps = Map | Element | Tags | ValEnums,
		All = Repr | VerboseProps,
	}

	public enum ESnlUnaryOperator {
		LogicalNot = 0,
		BitInvert,
		MathNeg,
	}

	/// <summary>
	/// Values follow declaration order from 0 (CompareEqual is 2, Modulo is 16), so inserting or
	/// reordering members renumbers every later operator, including the ones held by serialized
	/// ValuePredicate instances.
	/// </summary>
	public enum ESnlBinaryOperator {
		LogicalAnd = 0,
		LogicalOr,

		CompareEqual,
		CompareNotEqual,
		CompareGreaterThan,
		CompareLessThan,
		CompareGreaterEqual,
		CompareLessEqual,

		BitwiseAnd,
		BitwiseOr,
		BitwiseXor,
		BitShiftLeft,
		BitShiftRight,

		Add,
		Subtract,
		Multiply,
		Divide,
		Modulo,
	}

	/// <summary>
	/// Values are positional from 0; inserting a member renumbers every later token type.
	/// </summary>
	public enum ESnlTokenType {
		UnaryOperator = 0,
		BinaryOperator,

		NullOperand,
		IntegerOperand,
		BooleanOperand,
		StringOperand,
		BitsOperand,

		SnlIntegerFunctionOperand,
		SnlBooleanFunctionOperand,
		SnlStringFunctionOperand,
		SnlBitsFunctionOperand,

		PropertyOperand,
		ValueOperand,
		SnlExpressionOperand,
		GetTagValOperand,
		HasTagOperand,
	}

	/// <summary>
	/// Single-value results come first (NullResult 0 to ObjResult 6), collection results follow
	/// from CollBoolResult 7, and CollResult is 12; values are positional, so inserting a member
	/// shifts all later ones.
	/// </summary>
	public enum ESnlResultType {
		NullResult = 0,
		BoolResult,
		IntResult,
		BitDataResult,
		StringResult,
		NavResult,
		ObjResult,

		CollBoolResult,
		CollIntResult,
		CollBitDataResult,
		CollStringResult,
		CollNavResult,

		CollResult,
	}

	/// <summary>
	/// snl context
	/// </summary>
	public enum ESnlContext {
		unknown = 0,
		Boolean,
		Integer,
		String,
		Node,					// single state node
		NodeCollection			// collection of state nodes
	}

	/// <summary>
	/// Members are listed alphabetically and numbered by position, so adding a property in its
	/// alphabetical place shifts the value of every property after it.
	/// </summary>
	public enum ESnlProperyType {
		BitIndices,
		CustomId,
		Description,
		DeviceNode,
		Id,
		Instance,
		IsDevice,
		IsLeaf,
		IsRoot,
		String,
		Map,
		Name,
		Offset,
		Path,
		Size,
		Tags,
		Value,
	}

	/// <summary>
	/// KeepDependencyProps is 0, so it is the value of any unset field of this type.
	/// </summary>
	public enum ETreeCopyDepRes {
		KeepDependencyProps,		// keep all the dependency props (snl expressions)
		DropDependencyProps,		///< drop snl expressions that are dependent on the landmark family
		ResolveExternal,			///< keep external dependency expressions, drop snl expressions that are dependent on the landmark family
		ResolveAll,					///< resolve all dependency expressions, all are resolved to static values
									///< the virtual state snl expressions are resolved as an in-place transformation of the 
									///< new vertices. The polymorphic snl expressions are not resolved but the results are 
									///< transferred to the new vertices. That is, all polymorphic morph functions are 
									///< deleted when the subtree is resolved so that it no longer represents a family, even 
									///< if all the dependency expressions resolve to external values.
	}

	public interface IAsyncStatus<T>
	{
		bool IsDone { get; }
		string Status { get; }
		long ProgressCurrent { get; }
		long ProgressEndpoint { get; }
		void Cancel();
		T Result { get; }
	}

	/// <summary>
	/// Describes how a morph behavior function operates
	/// </summary>
	public interface IMorphBehavior
	{
		string Description { get; }
		EMorphProps MorphProps { get; }
		IEnumerable<IMorphFunction> Functions { get; }

		IMorphBehavior Clone(bool ignoreAdoptedLitterChildren);
		bool IsSizeFixed { get; }
		int MinSize { get; }
		int MaxSize { get; }
	}

	/// <summary>
	/// interface that that allows you to manipulate the morph dependency resolution cache
	/// </summary>
	public interface IMorphDepResCache : IMorphDependencyResolution
	{
		void AddCacheEntry(IMorphDependency dependency, IStateNav startingNav, ISnlResult result);
		void AddCacheEntry(MorphDepResCacheEntry entry);
		MorphDepResCacheEntry[] DumpCache();
		void FlushCache();
	}

	/// <summary>
	/// interface that specifies a cached SNL expression
	/// </summary>
	public interface IMorphDependency
	{
		string Name { get; }
		string RawSnlExpression { get; }
		bool TryGetSnlExpression(IMorphDependencyResolution resolver, IStateNav startingNav, out string snlExpr);
		IEnumerable<IMorphDependency> SubDependencies { get; }
	}

	/// <summary>
	/// Indicates that the state navigator is able to resolve dependency expressions on behalf of a descendent or child node.
	/// This query is used by filter nodes, portal nodes and morph function nodes to determine if they are being
	/// resolved on behalf of an ancestor to the find the current morph setting on a specific SNL dependency
	/// expression.
	/// </summary>
	public interface IMorphDependencyResolution
	{
		bool IsAuthoritativeForDependencyResolution { get; } 
		bool TryResolveDependency(IMorphDependency dependency, IStateNav startingNav, out ISnlResult result);
		IMorphDepResCache DepResCache { get; set; }
	}

	/// <summary>
	/// Describes how a morph behavior function morphs its resulting vertex.
	/// There are three customizations:
	/// 1) the isAdoptedChild flag, if true, prevents the morph effect from applying to the node and allows full control over "visible" name and margins
	/// 2) the litterReplacement overrides the node name and replaces the children
	/// 3) the litterRootMarginAddend, offsets the start of the children based on the current number
	/// This allows a single effect to define an incomplete and bare natured subtree and then customize it for a local instance.
	/// </summary>
	public interface IMorphEffect : IStateNodeProps
	{
		string EffectName { get; }
		string EffectDescription { get; }
		EMorphProps EffectMorphProps { get; }
        IMorphEffect Clone(IStateNav litterReplacement);
        // settings to cause the morph effect to be as if it was directly composed of the replacement litter
        IStateNav Litter { get; }
		// settings to cause the morph effect to be as if it was composed on the litter placed in original number plus adopted
		int InsertLitterAtChildVertexNumber { get; }
		IMorphBehavior ExtraPolymorphism { get; }
	}

	// accessor node to access bit settings implemented in a vendor specific way
	// a morph function creates a new effect which can have a new rootMargin, and change characteristics
	// the original morph function remains, but-
	//  1) the MarginDescriptor can be manipulated to alter the behavior of the rootMargin
	//  2) the perms can be manipulated to override the perms for the node
	//  3) the children can be replaced by changing descriptor property   (to be determined, or maybe not)
	//  4) the tags can be manipulated by morph function maps
	//  5) the name can be manipulated by morph function maps
	//  6) the model can alter the valueEnums by a morphed value enums (shallow set)
	//  7) the model can set a morph on polymorphic children (so that multiple 
	/// <summary>
	/// define a morph behavior
	/// </summary>
	public interface IMorphFunction {
		bool IsSimple { get; }
		string Name { get; }
		string Description { get; }
		EMorphProps MorphProps { get; }
		IMorphDependency[] Dependencies { get; }
		IMorphEffect ChooseEffect(List<ISnlResult> dependencyValues);			// return value could be 'null', an Effect or a new child vertex 
		IEnumerable<DataStore> Keys { get; }
		IEnumerable<IMorphEffect> Effects { get; }
		List<DataStore> ReverseLookup(string effectName);
		bool TryGetAllPossibleMorphLitterVertices(out List<IStateVertex> vertices);
		bool TryGetAllPossibleMorphTags(out List<string> tags);
		bool TryHasPossibleTag(string tag, out bool answer);
		IMorphFunction Clone(bool ignoreAdoptedLitterChildren);
	}

	public interface ISnlDownOptions {
		bool Limit { get; }							// bool indating whether "levels" is in effect
		int Levels { get; }							// number of node instance path element levels down to go per evaluation
		int Start { get; }							// first element in node instance path to start changing
		bool Shallow { get; }						// bool indating whether also "co-located" nodes are selected
	}

	public interface ISnlNodeInfo {
		string Name { get; }						// node name to search for (or null if nodeNamePattern opn)
		string NamePattern { get; }					// node name pattern to search for (or null if nodeName or not nameOnly)
		string Instance { get; }					// node instance to select or null
		string InstancePattern { get; }				// node name pattern to search for (or null if nodeName or not nameOnly)
		string Slices { get; }						// slice notation or null
		string Encoding { get; }					// node encoding (which does not exist in ICM4)
		bool SingleNode { get; }					// false if this "makes" nodes			true if "selects" only a single node
	}

	/// <summary>
	/// parsed SNL token interface
	/// </summary>
	public interface ISnlToken {
	}

	/// <summary>
	/// parsed SNL operand token interface
	/// </summary>
	public interface ISnlOperandToken : ISnlToken {
		ESnlContext Context { get; }

		bool? GetBoolValue(IStateNav nav);
		BitData GetIntValue(IStateNav nav);
		string GetStrValue(IStateNav nav);
		IStateNav GetNodeValue(IStateNav nav);
		List<IStateNav> GetNodeCollectValue(IStateNav nav);
	}

	/// <summary>
	/// result of SNL query
	/// </summary>
	public interface ISnlResult {
		bool? AsBool { get; }
		int AsInt { get; }
		DataStore AsBitData { get; }
		string AsString { get; }
		IStateNav AsNav { get; }
		List<bool> AsCollBool { get; }
		List<int> AsCollInt { get; }
		List<BitData> AsCollBitData { get; }
		List<string> AsCollString { get; }
		List<IStateNav> AsCollNav { get; }
		List<ISnlResult> AsColl { get; }
		object AsObj { get; }
	}

	/// <summary>
	/// SNL up operation source selection options
	/// </summary>
	/// <remarks>
	/// some uses of up operator:
	///  a)  current-node .up.up...[not(@shallow)].parent-type [cond-node]	- selects a specific ancestor node by up
	///  b)  current-node [cond-node] .up										- filters nodes and supports selecting a dopplegangar of the parent who has a child node that satisfies the filter
	///  c)  current-node [cond-node] .up.up.up...[not(@shallow)]				- filters nodes and so there is an implied unlimited descensus of nodes
	///  d)  current-node [cond-node] .up.up.up...[not(@shallow)].parent-type	- filters nodes and restricts the selection up by the parent type
	/// </remarks>
	public interface ISnlUpOptions {
		bool Limit { get; }							// bool indating whether "levels" is in effect
		int Levels { get; }							// number of node instance path element levels up to go per evaluation
		int Start { get; }							// first element in node instance path to start changing
	}

	public interface IStateAccess {
		DataStore Read();
		DataStore Read(string snlNavExpr);
		DataStore Read(IndexList absIndices);
		List<DataStore> ReadGen(int nthGeneration);
		object ReadObj();
		object ReadObj(string snlNavExpr);
		void Write(DataStore data);
		void Write(string snlNavExpr, DataStore data);
		bool Write(string snlNavExpr, DataStore data, GrowTreeWithSnlArgs growTreeArgs);
		void Write(IndexList absIndices, DataStore data);
		void WriteObj(object obj);
		bool WriteObj(string snlNavExpr, object obj);
		bool Test(ValuePredicate predicate);
		bool HasValue { get; }
		bool IsSparse { get; }
		int[] FrameList { get; }
	}

	/// <summary>
	/// Implemented by BitDataAddressable: the int overloads widen to long, the overloads without
	/// size use the vertex's AccessBitGranularity, and every form ends in the IndexList overload.
	/// </summary>
	internal interface IStateAddressable {
		BitData AddressableStateRead(int offset);
		BitData AddressableStateRead(long offset);
		BitData AddressableStateRead(int offset,int size);
		BitData AddressableStateRead(long offset, int size);
		BitData AddressableStateRead(IndexList indices);
		void AddressableStateWrite(BitData data, int offset);
		void AddressableStateWrite(BitData data, long offset);
		void AddressableStateWrite(BitData data, int offset, int size);
		void AddressableStateWrite(BitData data, long offset, int size);
		void AddressableStateWrite(BitData data, IndexList indices);
	}

	/// <summary>
	/// This interface is used to supports statenode2 to statenodebabelfish conversions
	/// that have the requirement for properties
	/// </summary>
	public interface IStateBabelfish : IStateDataBuilder, IDisposable {
		void StartStateNode(string name, string alias, int i, IBabelfishNodeProps props);
		void StartStateAttrNode(string name, string alias, int i);
		void EndStateNode();
		IStateNav GetSubtree();
	}

	/// <summary>
	/// This interface is used to set the Data binding, or an Object Binding for state containers
	/// that support explicit data set binding.
	/// </summary>
	public interface IStateBind {
		void SetDataStoreBinding(IStateNav node, DataStore data, int offset);
		void SetDataStoreBinding(IStateNav node, DataStore data, int offset, EPerm perms);
		void SetDataStoreBinding(IStateNav node, BindDescriptorDataStore descriptor);
		void SetObjectBinding(IStateNav node, Object obj, EPerm perms);
		void SetBinding(IStateNav node, BindDescriptor descriptor);
		IStateNavIterator FindDataStoreBindingNodes(IStateNav node, out int direction);
		bool RemoveBinding(IStateNav bindingNode);
	}

	///////////////////////////////////////////////////////////////////////////////////
	// "colocation" of traversers can be guaranteed if within a LIST container,   because
	// the vertex member requires that they both point to the same List container
	///////////////////////////////////////////////////////////////////////////////////
	public interface IStateContainer {
		string ImplementationType { get; }
		IStateNav Root { get; }						// root of the tree
		IStateNav GetSupplementaryTreeRoot(string name);
		ICollection<string> GetSupplementaryTreeNames();
		string[] GetSerializationFormats();
		void SerializeContainer(string format, Stream destStream);
		IStateContainer DeserializeContainer(string format, Stream srcStream);
	}

	public interface IBabelfishNodeProps {
		string BitStr { get; }
		int CustomId { get; }
		string Description { get; }
		IndexList Instances { get; }
		string MapStr { get; }
		string Name { get; }
		int Offset { get; }
		Dictionary<string, string> Tags { get; }
		string VirtualValueRef { get; }
	}

	public interface IStateContext {
		string Name { get; }
		void AddNavKey(IStateGateKey key);
		void AddNavKeys(IEnumerable<IStateGateKey> keys);
		bool RemoveNavKey(IStateGateKey key);
		void ClearNavKeys();
		bool ContainsNavKey(IStateGateKey key);
	}

	public interface IStateCopy {
		void CopyTreeBindings(IStateContainer dstContainer, bool ignoreAdoptedNodes);
		IStateNav CopyTreeVerticesAndBindings(IStateContainer dstContainer, bool ignoreAdoptedNodes, ETreeCopyDepRes resolveVirtualState, ETreeCopyDepRes resolvePolymorphism);
		int CopyTreeBindingsFrom(IStateNav srcTree, bool ignoreAdoptedNodes, bool abortOnStructuralMismatch);
	}

	public interface IStateDataBuilder {
		void WriteBitData(BitData val);
		void WriteBool(bool val);
		void WriteEnums(string val, Dictionary<string, BitData> enums, bool isFlag);
		void WriteIndexList(string val, EIndexListFactorySide side);
		void WriteInt32(int val);
		void WriteString(string val, int maxLen);
		void WriteBarCarKludge(string val, bool isBar);
	}

	public interface IStateEdge {
		bool IsShortcutGate { get; }
		bool IsExclusiveGate { get; }
		bool IsPortal { get; }
		string PortalExpression { get; }
		IStateEdge Clone();
	}

	public interface IStateEvents {
		void Subscribe(EAccessEvents eve, EventHandler<AccessEventArgs> handler);
		void Subscribe(EAccessEvents eve, EventHandler<AccessEventArgs> handler, AccessEventParameters p);
		void Unsubscribe(EAccessEvents eve, EventHandler<AccessEventArgs> handler);
		void Subscribe(ECustomAccessEvents eve, string accessor, EventHandler<AccessEventArgs> handler);
		void Subscribe(ECustomAccessEvents eve, string accessor, EventHandler<AccessEventArgs> handler, Object customParameters);
		void Subscribe(ECustomAccessEvents eve, string accessor, EventHandler<AccessEventArgs> handler, Object customParameters, AccessEventParameters p);
		void Unsubscribe(ECustomAccessEvents eve, string accessor, EventHandler<AccessEventArgs> handler);
	}

	public interface IStateFactory : IStateTreeFactory, IStateBind {
		string ImplementationType { get; }
		bool SupportsAutoPersistence { get; }
		bool SupportsExplicitBinding { get; }		// promises that node.Read() on all node when tree is fully bound. 
		IStateContainer CreateContainer();
		IStateContainer CreateContainer(IStateNav primaryTreeRoot);
		IStateContainer CreateContainerFromFile(string filePath);
		bool SetPrimaryTree(IStateContainer container, IStateNav newTreeRoot);
		bool AddSupplementaryTree(IStateContainer container, IStateNav supplementaryTreeRoot, string name);
		bool RemoveSupplementaryTree(IStateContainer container, string name);
	}

	/// <summary>
	/// supports the singular frame attribute @frame
	/// </summary>
	public interface IStateFrameNav {
		int CurrentFrame { get; }
		bool MoveToFrame(int frame);
		bool MoveToFrame(int n, bool offset, bool withDataPresent);
		bool MoveToNextFrame(bool withDataPresent);
		bool MoveToPreviousFrame(bool withDataPresent);
	}

	public interface IStateGateKey {
		string Name { get; }
		string Description { get; }
		bool Unlocks(string matchKey);
	}

	/// <summary>
	/// These are const, so their values are compiled into every assembly that uses them; changing
	/// one takes effect there only after that assembly is rebuilt.
	/// </summary>
	public static class IStateImps {

		/// <summary>
		/// Xml state container
		/// </summary>
		public const string Xml = "Xml";

		/// <summary>
		/// HSD based container
		/// </summary>
		public const string DataBase = "Database";

		/// <summary>
		/// Abstraction layer for another data structure
		/// </summary>
		public const string Facade = "Facade";

		/// <summary>
		/// Generic - raw data structure
		/// </summary>
		public const string BitData = "BitData";
        
    }

	public interface IStateMorphNav {
		bool IsPolymorphicNode { get; }
		IMorphBehavior MorphBehavior { get; }
		bool IsInMorphAsIfMode { get; }
		IMorphDependencyResolution MorphDependencyResolution { get; set; }
		bool TryGetNavAsIf(string morphDependencyName, string morphEffectName, out IStateNav asIfNav);
		bool TryGetNavAsIf(IEnumerable<string> morphDependencyName, IEnumerable<string> morphEffectName, out IStateNav asIfNav);
	}

	/// <summary>
	/// SNL helper interface with simpler state traversal above complete xpath expresisons
	/// </summary>
	public interface IStateNav : IStateFrameNav, IStateNodeProps, IStateAccess, IStateEvents, IStateMorphNav, IStateSnlNav, IStateCopy, IStateSerialize, IDisposable {
        
		IStateContainer Container { get; set; }
		IStateFactory DefaultFactory { get; }
		int PerInstanceMapSpan { get; }
		bool HasBinding { get; }
		string Element { get; }
		IStateVertex Vertex { get; }
		IndexList VertexInstances { get; }
		string Id { get; }
		string Name { get; }
		int Instance { get; }
		bool TrySetInstance(int instance);
		string Path { get; }
		int Depth { get; }
		int Size { get; }
		long LongSize { get; }
		int OffsetIntoParent { get; }
		long LongOffsetIntoParent { get; }
		IndexList MapIntoParent { get; }
		bool IsLeaf { get; }
		bool IsDimension { get; }
		bool IsRoot { get; }
		bool IsPetrified { get; }
		string __repr__();					 // debugging request for Python shell
		string __repr__(EShowFormat format, int depth);
		bool IsColocatedWithNav(IStateNav nav);
		string GetFormattedId(EShowFormat format);
		string Show();																	// for show subsystem - this may be overriden
		IStateNav Clone();
		IStateNav Clone(int currentInstance, int[] ancestralInstances);	// clones the current tree into a nice tree under root
		int ChildCount { get; }
		IStateEdge Edge { get; }
		bool GetChildNumber(string name, int instance, out int childNumber);
		IStateNavIterator GetNextGenNodes();
		IStateNavIterator GetNextGenNodes(string nodeName);
		IStateNavList GetNextGenNavList();
		string[] GetNextGenUniqueNames();
		IStateVertex[] GetNextGenVertices(int startChildNumber, int endChildNumber);
		IStateVertex[] GetNextGenVertices(out DataStore[] data, int startChildNumber, int endChildNumber);
		///<summary>
		///Gets the Child Instance mappings from any specified node
		///the call fails if the node exists but it has no children.
		///If the node does not exist, it is equivalent to zero children,
		///so the call would fail.
		///</summary>
		bool TryGetDescendentMap(string nodeId, out IndexList descendentMap);

		///<summary>
		///Gets the Child Instance mappings from any specified node
		///the call fails if the node exists but it has no children.
		///If the node does not exist, it is equivalent to zero children,
		///so the call would fail.
		///</summary>
		bool TryGetDescendentMaps(IEnumerable<string> nodeIds, out List<IndexList> descendentMaps);
		bool HasChild(string name);
		ISnlResult Evaluate(string snlExpr);
		IStateNav SelectSingleNode(string snlExpr);
		IStateNavIterator Select(string snlExpr);
		string DiffPrintLeaves(IStateNav nav);
		bool MoveToChild(string id);
		bool MoveToChild(string name, int instance);
		bool MoveToChild(int childNumber);
		bool MoveToNode(IStateNav nav);			// changes the subtree
		bool MoveToNode(string snlExpr);				// selects a new subtree        if snlExpr selects a node that is under the STARTING root, then the snl is evaluated as a DESCENDENT of the qualifying node.  Otherwise, the snl evaluation is like an xpath evaluation from root.
		bool MoveUpToFirstDeviceNode();
		bool MoveToFirstChild();
		bool MoveToNextSibling();
		bool MoveToParent();
		bool MoveToRoot();
        void ToVcd(string fileName);
		void ToXml(XmlWriter writer, bool includeValue, bool includeMetadata);
		void ToXml(string fileName, bool includeValue, bool includeMetadata);
		string ToXmlString(bool includeValue, bool includeMetadata);
	}

	///<summary>
	///Enhancement Story to support a --select-multiple=&lt;NodeId&gt;.
	///</summary>
	public interface IStateNavIterator : IEnumerable<IStateNav>, IEnumerator<IStateNav> {
		int CurrentPosition { get; }
		bool MoveTo(int position);
		bool MovePrev();
		int Count { get; }
		bool IsEmpty { get; }
		IStateNav[] ToArray();
		void AppendNode(IStateNav node);
		void PrependNode(IStateNav node);
		bool RemoveNode(IStateNav node);
		int RemoveAll(Predicate<IStateNav> victimNodePredicate);
		void Clear();
		void AppendNodes(IEnumerable<IStateNav> navs);
		bool MoveNextVertex();
		bool PeekNextNodeId(out string name, out int instance);
	}

	/// <summary>
	/// interface to an immutable list of StateNavs... the reason that it is not supported the same as StateNavIterators 
	/// is to allow Client State Implementations to update the list under the covers...
	/// 
	/// FYI:  The reason StateNavIterators must be immutable is that it is like a try monitor for threads...
	/// we cannot afford the cost in a multi-threaded environment to constantly lock and unlock resources
	/// 
	/// The solution is a hybrid:  a NavList shares the same architecture of Filter Select, 
	/// but supports a Polling Interface of an IEnumerator.  
	/// </summary>
	/// <remarks>
	/// ALGORITHM FOR filter SELECTION ALGORITHM WITH Query LIST INDEX SUPPORT IS SIMPLE:
	/// 1) Support a near identical SNL selection (such AS Node.filter(gross).filter(net)...)
	/// 2) Unlike other NavIterators (all of which are single pass streams), it also supports a "GetAt(long index)" operation
	/// 3) Primary call is :  StartSelection(snlExpr snl, IList<long> Index, {long maxAvailIndex})
	///    3.a)	maxAvailIndex is optional, and can be assumed to be indicies given in order
	///    3.b)	Buffer that is hung off of the root, or as part of the context
	///    3.c)	buffer is a list that is reset every time StartSelection is called
	///    3.d)	if  len(buffer) < maxIndex(Indicies) ... THEN   fill buffer up to max(maxAvailInd, maxIndex(Indec) with everything that is not null...
	/// 4) Evaluate():  Also a Nav Iterator... can be implemented with Get/Enumerator
	///    4.a) Evaluate() is therefore based entirely on an array of longs...
	///	   4.b) Whenever Context is supplied, it only searches for the Segment of interest in the subtree.  
	///    4.c) If Context is NULL, buffer is applied to entire data structure
	///    4.d) When buffering, it fills based on the REVERSE of the ORDER of niceNames
	///    4.e)	When Evaluating, it uses a depth first traversal, so you can just REVERSE PATH, and it queries by popping back the reverese path using buffer with ?const(Context.Name) and ?EnqueueJump(Context.Name) embedded... )
	/// </remarks>
	public interface IStateNavList : IEnumerable<IStateNav> {

		IStateNav GetNavAt(int index);
		int Count { get; }
		IStateNavIterator CreateIteratorAt(int index);
		IStateNav CreateMovableNav();
		void MoveNavTo(IStateNav nav, int index);

		IStateNavList Select(string snl, int startIndex, int endIndex);
		IStateNavList Select(ValuePredicate valuePredicate, int startIndex, int endIndex);
		IStateNavList SelectWithCustomId(Dictionary<int, List<ValuePredicate>> valuePredicates, int customIdMask, int startIndex, int endIndex);
		int FindIndexNext(string snl, int fromIndex, int endIndex);
		int FindIndexNext(ValuePredicate valuePredicate, int fromIndex, int endIndex);
		int FindIndexPrev(string snl, int fromIndex, int endIndex);
		int FindIndexPrev(ValuePredicate valuePredicate, int fromIndex, int endIndex);
		List<int> FindAllIndices(string snl, int startIndex, int endIndex);
		List<int> FindAllIndices(ValuePredicate valuePredicate, int startIndex, int endIndex);

		bool SupportsAsyncCalling { get; }
		void Select(string snl, out IAsyncStatus<IStateNavList> status);
		void Select(ValuePredicate valuePredicate, out IAsyncStatus<IStateNavList> status);
		void FindIndexNext(string snl, int fromIndex, int endIndex, out IAsyncStatus<int> status);
		void FindIndexNext(ValuePredicate valuePredicate, int fromIndex, int endIndex, out IAsyncStatus<int> status);
		void FindIndexPrev(string snl, int fromIndex, int endIndex, out IAsyncStatus<int> status);
		void FindIndexPrev(ValuePredicate valuePredicate, int fromIndex, int endIndex, out IAsyncStatus<int> status);
		void FindAllIndices(string snl, int startIndex, int endIndex, out IAsyncStatus<List<int>> results);
		void FindAllIndices(ValuePredicate valuePredicate, int startIndex, int endIndex, out IAsyncStatus<List<int>> results);

		IStateNavList Select(IStatePredicate predicate, int startIndex, int endIndex);
		int FindIndexNext(IStatePredicate predicate, int fromIndex, int endIndex);
		int FindIndexPrev(IStatePredicate predicate, int fromIndex, int endIndex);
		List<int> FindAllIndices(IStatePredicate predicate, int startIndex, int endIndex);
		void Select(IStatePredicate predicate, int startIndex, int endIndex, out IAsyncStatus<IStateNavList> status);
		void FindIndexNext(IStatePredicate predicate, int fromIndex, int endIndex, out IAsyncStatus<int> status);
		void FindIndexPrev(IStatePredicate predicate, int fromIndex, int endIndex, out IAsyncStatus<int> status);
		void FindAllIndices(IStatePredicate predicate, int startIndex, int endIndex, out IAsyncStatus<List<int>> status);
		List<int> FindAllIndicesWithCustomId(Dictionary<int, List<ValuePredicate>> valuePredicates, int customIdMask, int startIndex, int endIndex);
	}
}
