// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.Actions): the outcome of an operation run by CustomLoader.Execute.
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Actions
{
	public class ActionResult
	{
		public ActionResult(ActionStates state)
		{
			State = state;
		}

		public ActionStates State { get; private set; }
	}
}
