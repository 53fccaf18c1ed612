/*
 * Maps a state machine state to a lowercase ads context id, such as "garage" or "title", for the
 * garage and title states.
 */
using UnityEngine;
using Common.Managers.States;
using States;
using Common.Managers.Analytics;

namespace Gameplay
{
	public class AdsContext
	{
		public enum ContextType {
			UNDEFINED,
			GARAGE,
			TITLE
		}

		public static ContextType StateToContextType ( State state )
		{
			// This is an exact type comparison, so subclasses of these states map to UNDEFINED.
			if ( state.GetType() == typeof ( GarageState ) ) {
				return ContextType.GARAGE;
			} else if ( state.GetType() == typeof ( TitleState ) ) {
				return ContextType.TITLE;
			} else {
				return ContextType.UNDEFINED;
			}
		}

		public static string ContextTypeToStringId ( ContextType contextType )
		{
			// The enum name is lowercased, e.g. UNDEFINED becomes "undefined".
			return contextType.ToString().ToLower();
		}

		public static string StateToStringId ( State state )
		{
			var type = StateToContextType( state );
			return ContextTypeToStringId( type );
		}
	}
}
