/*
 * Remote switch for leaderboards, registered off by default with the value 0.
 */
using Common.Managers;
using Common.Model;
using UnityEngine;

namespace Gameplay {
	public class LeaderboardsModule : ModelModule {
		protected string leaderboards () {
			return "leaderboards.enabled";
		}
			
		public override void FillModelDescription ( ModelDescription descriptions ) {
			descriptions.AddDescription ( leaderboards (), 0 );
		}

		public override void OnModelDownloaded () {
		}

		/// <summary>
		/// Only the exact value 1 enables leaderboards; any other number reads as disabled.
		/// </summary>
		public bool LeaderboardsEnabled () {
			return settings.GetInt ( leaderboards() ) == 1;
		}
	}
}
