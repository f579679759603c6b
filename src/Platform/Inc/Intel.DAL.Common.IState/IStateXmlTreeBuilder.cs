/*
 * A disposable builder fed XML state-node start and end events that yields a subtree.
 */
using System.Xml;

namespace Intel.DAL.Common.IState
{
	public interface IStateXmlTreeBuilder : IStateDataBuilder, System.IDisposable
	{
        bool StartStateNode(XmlReader reader);
        bool EndStateNode(string name, int depth);
        IStateNav GetSubTree();
	}
}
