namespace Gameplay {
	public static class Misc {
		/// <summary>
		/// Stored times count from here as float seconds, which keep today's times to about two
		/// seconds.
		/// </summary>
		public static System.DateTime DefaultDate () {
			return new System.DateTime ( 2026, 1, 1 );
		}

		public static float ToFloat ( System.DateTime date ) {
			return (float)( date - DefaultDate() ).TotalSeconds;
		}

		/// <summary>
		/// Minutes and two-digit seconds, e.g. "1:05" for 65.
		/// </summary>
		public static string TimeToString ( float seconds ) {
			int s = (int)seconds;
			return s / 60 + ":" + ( s % 60 ).ToString ( "00" );
		}
	}
}
