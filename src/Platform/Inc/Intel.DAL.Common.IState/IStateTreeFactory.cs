/*
 * Declares how a tree of state vertices is built and edited. Vertices are created from node
 * properties or from raw fields, then cloned, attached under a parent, removed, replaced, renamed
 * or resized. A child's position in its parent is given either as an IndexList map or as an int or
 * long offset. Finished vertices, XML, DataTree nodes or other navigators can then be turned into
 * IStateNav navigators. The interface holds no state of its own, so every call receives the
 * vertices it acts on as arguments.
 */
using System.Xml;

namespace Intel.DAL.Common.IState
{
	using System.Collections.Generic;
	using Intel.DAL.Common.DataTree;
	using Intel.DAL.Common.BinaryUtilities;

	public interface IStateTreeFactory
	{
        // VertexContainers must be externally configured with DefaultFactory
        // if that Vertex becomes a Tree root with barrower with a Loader (i.e. LazyLoad)
        IStateVertex CreateVertex(IStateNodeProps props);
		/// <summary>
		/// Adds a default name to the properties-only form; the next two overloads add an
		/// IMorphBehavior or an element name on top of that.
		/// </summary>
		IStateVertex CreateVertex(IStateNodeProps props, string defaultName);
        IStateVertex CreateVertex(IStateNodeProps props, string defaultName, IMorphBehavior morphBehavior);
		IStateVertex CreateVertex(IStateNodeProps props, string defaultName, string elementName);

		/// <summary>
		/// Builds a vertex from raw fields instead of an IStateNodeProps; their types match the
		/// BitIndices, Description, tag pairs and CustomId members of IStateNodeProps.
		/// </summary>
		IStateVertex CreateVertex(IndexList bitIndices,
			                      string description,
			                      Dictionary<string, string> tags,
			                      int customId,
			                      string defaultName);

		IStateVertex CreateVertex(IndexList bitIndices,
								  string description,
								  Dictionary<string, string> tags,
								  int customId,
								  string defaultName,
								  string elementName);

		/// <summary>
		/// This clone takes only the source vertex, while the next one also overrides name and
		/// instances and has an ignoreAdopted switch.
		/// </summary>
		IStateVertex CloneVertex(IStateVertex vertex);
        IStateVertex CloneVertex(IStateVertex vertex, string name, IndexList instances, bool ignoreAdopted);

		// standard
		void AddChild(IStateVertex parent,
					  IStateVertex child,
					  string name,
					  IndexList instances,
					  IndexList mapIntoParent,
                      int? perInstanceMapSpan,
					  IStateEdge edge);

		/// <summary>
		/// Same arguments as the standard form, except that the position in the parent is a single
		/// int offset instead of an IndexList map.
		/// </summary>
		void AddChild(IStateVertex parent,
					  IStateVertex child,
					  string name,
					  IndexList instances,
					  int offsetIntoParent,
                      int? perInstanceMapSpan,
					  IStateEdge edge);

        // Fake 64bit (Use System.Numnerics.BigInteger for real 64 bit indexing)
        void AddChild(IStateVertex parent,
                      IStateVertex child,
                      string name,
                      IndexList instances,
                      long offsetIntoParent,
                      int? perInstanceMapSpan,
                      IStateEdge edge);

		// alternates
		void AddChild(IStateVertex parent,
					  IStateVertex child,
					  string name,
					  IndexList instances,
					  int offsetIntoParent);

		/// <summary>
		/// Shortest forms have no per-instance span and no edge; this one passes a full map, the
		/// next a plain int offset.
		/// </summary>
		void AddChild(IStateVertex parent,
					  IStateVertex child,
					  string name,
					  IndexList map2Parent);

		void AddChild(IStateVertex parent,
			          IStateVertex child,
			          string name,
			          int offsetIntoParent);

        /// <summary>
        /// Unlike AddChild, the borrowing overloads report the added child through the out
        /// parameter vertexChildAdded, separate from the vertex passed in to borrow.
        /// </summary>
        void AddChildByBorrowing(IStateVertex vertexParent,
                                 IStateVertex vertexToBorrow,
                                 out IStateVertex vertexChildAdded,
                                 string nameOverride,
                                 int offsetIntoParent);

        /// <summary>
        /// Same as the overload above without a name override.
        /// </summary>
        void AddChildByBorrowing(IStateVertex vertexParent,
                                 IStateVertex vertexToBorrow,
                                 out IStateVertex vertexChildAdded,
                                 int offsetIntoParent);

        /// <summary>
        /// Full borrowing form, parallel to the standard AddChild, with name and instance
        /// overrides, a map into the parent, an optional per-instance span and an edge.
        /// </summary>
        void AddChildByBorrowing(IStateVertex parent,
                                 IStateVertex child,
                                 out IStateVertex vertexChildAdded,
                                 string nameOverride,
                                 IndexList instancesOverride,
                                 IndexList mapIntoParent,
                                 int? perInstanceMapSpan,
                                 IStateEdge edge);

        /// <summary>
        /// Int offset variant of the full borrowing form.
        /// </summary>
        void AddChildByBorrowing(IStateVertex parent,
                                 IStateVertex child,
                                 out IStateVertex vertexChildAdded,
                                 string nameOverride,
                                 IndexList instancesOverride,
                                 int offsetIntoParent,
                                 int? perInstanceMapSpan,
                                 IStateEdge edge);


        /// <summary>
        /// Long offset variant of the full borrowing form.
        /// </summary>
        void AddChildByBorrowing(IStateVertex parent,
                                 IStateVertex child,
                                 out IStateVertex vertexChildAdded,
                                 string nameOverride,
                                 IndexList instancesOverride,
                                 long offsetIntoParent,
                                 int? perInstanceMapSpan,
                                 IStateEdge edge);
        
        // Fake 64 bit.
        void AddChild(IStateVertex parent,
                      IStateVertex child,
                      string name,
                      long offsetIntoParent);

        /// <summary>
        /// Short borrowing forms with a long offset, with and without a name override.
        /// </summary>
        void AddChildByBorrowing(IStateVertex vertexParent,
                                 IStateVertex vertexToBorrow,
                                 out IStateVertex vertexChildAdded,
                                 string nameOverride,
                                 long offsetIntoParent);

        void AddChildByBorrowing(IStateVertex vertexParent,
                                 IStateVertex vertexToBorrow,
                                 out IStateVertex vertexChildAdded,
                                 long offsetIntoParent);


		// if not added then return false, if no change, return true
		bool RemoveChild(IStateVertex parent, IStateVertex child);


		/// <summary>
		/// Takes the same placement arguments as the standard AddChild, plus the victim vertex that
		/// child stands in for under parent.
		/// </summary>
		void ReplaceChild(IStateVertex parent,
						  IStateVertex victim,
						  IStateVertex child,
						  string name,
						  IndexList instances,
						  IndexList map2Parent,
                          int? perInstanceMapSpan,
                          IStateEdge edge);

        /// <summary>
        /// Renaming a root takes the vertex alone, while renaming a child below also takes its
        /// parent; both take new instances along with the name.
        /// </summary>
        void RenameRootVertex(IStateVertex vertex, string nameOverride, IndexList instancesOverride);

        void RenameChildVertex(IStateVertex parentVertex, IStateVertex childVertex, string nameOverride, IndexList instancesOverride);

        /// <summary>
        /// Sets new indices and a new map for the vertex in one call, so the two lists change
        /// together.
        /// </summary>
        void ResizeAndRemap(IStateVertex matchingVertex, IndexList indices, IndexList map);

		/// <summary>
		/// Turns a vertex into a navigator; the other Create calls build navigators from a
		/// DataTree, XML or another navigator.
		/// </summary>
		IStateNav CreateNavAtFirstInstances(IStateVertex vertex);

		/// <summary>
		/// Both this and CreateTreeFromDataTree take a DataTree TreeNav and return an IStateNav,
		/// while CreateDataTreeFromTree converts in the other direction.
		/// </summary>
		IStateNav CreateDataTreeWrapperNav(TreeNav nav);

		/// <summary>
		/// XML input comes as a string or an XmlReader, and each form has an overload that also
		/// takes an IStateContainer.
		/// </summary>
		IStateNav CreateTreeFromXml(string xml);
		IStateNav CreateTreeFromXml(string xml, IStateContainer container);

		IStateNav CreateTreeFromXml(XmlReader reader);
		IStateNav CreateTreeFromXml(XmlReader reader, IStateContainer container);

		/// <summary>
		/// Builds a tree from an existing navigator, with CloneVertexArgs passed as its options.
		/// </summary>
		IStateNav CreateTreeFromNav(IStateNav navigator, CloneVertexArgs args);

		IStateNav CreateTreeFromDataTree(TreeNav nav);
		TreeNav CreateDataTreeFromTree(IStateNav nav);

        void Petrify(IStateVertex vertex);
    }
}
