/*
 * Treats EditableObjectState as bit flags: each method masks the state and reports whether any of
 * the tested bits is set, so a combined state can pass more than one test.
 */
namespace Dratania
{
	public static class EditableObjectStateExtensions
	{
		public static bool IsAnyEditState(this EditableObjectState state)
		{
			// True if any one of the three edit flags is set, for example a state holding only
			// EditModeIddle.
			return (state & (EditableObjectState.EditModeValidPlacement
				| EditableObjectState.EditModeInvalidPlacement
				| EditableObjectState.EditModeIddle)) != 0;
		}

		public static bool HasInvalidPlacement(this EditableObjectState state)
		{
			return (state & EditableObjectState.EditModeInvalidPlacement) != 0;
		}

		public static bool HasValidPlacement(this EditableObjectState state)
		{
			return (state & EditableObjectState.EditModeValidPlacement) != 0;
		}
	}
}
