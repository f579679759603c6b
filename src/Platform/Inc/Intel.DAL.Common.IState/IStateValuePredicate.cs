/*
 * Extends the navigator predicate with a test run directly on a DataStore value.
 */
using Intel.DAL.Common.BinaryUtilities;

namespace Intel.DAL.Common.IState
{
    public interface IStateValuePredicate : IStatePredicate
	{
		bool Test(DataStore data);
	}

}
