/*
 * Declares a yes-or-no test run against a state tree navigator.
 */
namespace Intel.DAL.Common.IState
{
	public interface IStatePredicate
	{
		bool Test(IStateNav nav);
	}
}
