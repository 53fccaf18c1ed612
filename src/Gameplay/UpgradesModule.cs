/*
 * Remote-tunable upgrade values for each tool: price, delivery time, difficulty cap and instant
 * delivery price. Keys are registered for ids 1 up to the number of tools in the scene's
 * UpgradesConfig, plus a difficulty cap for id 0. Each accessor takes a fallback from the caller.
 */
using Common.Managers;
using Common.Model;
using Mechanic;
using UnityEngine;

namespace Gameplay {
	public class UpgradesModule : ModelModule {
		protected string keyToolPrice ( int id ) {
			return "upgrades.price." + id;
		}

		protected string keyToolDeliveryTime ( int id ) {
			return "upgrades.delivery." + id;
		}

		protected string keyToolDifficultyCap ( int id ) {
			return "upgrades.difficulty." + id;
		}

		protected string keyToolGetItNowPrice ( int id ) {
			return "upgrades.getitnow.price." + id;
		}

		public override void FillModelDescription ( ModelDescription descriptions ) {
			GameConfig gameConfig = Object.FindObjectOfType<GameConfig>();
			var upgrades = gameConfig.GetComponentInChildren<UpgradesConfig>();
			for ( int i = 1; i <= upgrades.Tools.Length; i++ ) {
				// Ids start at 1, so with n tools the defaults run up to a price of n*100, a
				// delivery time of n*30 and a get-it-now price of n*50.
				descriptions.AddDescription ( keyToolPrice ( i ), i*100 );
				descriptions.AddDescription ( keyToolDeliveryTime ( i ), i*30 );
				// The cap grows linearly as i/(count-1); e.g. with 5 tools, id 1 gets 0.25 and id
				// 5 gets 1.25.
				descriptions.AddDescription ( keyToolDifficultyCap ( i ), i/(upgrades.Tools.Length-1f) );
				descriptions.AddDescription ( keyToolGetItNowPrice ( i ), i*50 );
			}
			descriptions.AddDescription ( keyToolDifficultyCap ( 0 ), 0.14f );
		}

		public override void OnModelDownloaded () {
		}

		public int ToolPrice ( int id, int defaultPrice ) {
			return settings.GetInt ( keyToolPrice ( id), defaultPrice );
		}

		public int ToolDeliveryTime ( int id, int defaultToolDeliveryTime ) {
			return settings.GetInt ( keyToolDeliveryTime ( id ), defaultToolDeliveryTime );
		}

		public float ToolDifficulty ( int id, float defaultDifficulty ) {
			return settings.GetFloat ( keyToolDifficultyCap ( id ), defaultDifficulty );
		}

		public int ToolGetItNowPrice ( int id, int defaultGetItNowPrice ) {
			return settings.GetInt ( keyToolGetItNowPrice ( id ), defaultGetItNowPrice );
		}
	}
}
