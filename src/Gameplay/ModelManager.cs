/*
 * The game's model manager: it builds the list of settings modules and keeps typed references to
 * most of them for callers such as Manager.Get<ModelManager>().pricing.
 */
using Common.Managers;
using System.Collections.Generic;

namespace Gameplay {
	public class ModelManager : AbstractModelManager {
		public IOSAppURLModule iOSAppURL;
		public AdsFreeModule adsFree;
		public TimeBasedRateUsReminderModule timeBasedRateUs;
		public SeeOtherGamesModule sog;
		public PricingModule pricing;
		public JobsBalanceModule jobsBalance;
		public UpgradesModule upgrades;
        public LeaderboardsModule leaderboards;

		/// <summary>
		/// The model version reported to the base manager is 2.
		/// </summary>
		protected override int modelVersion {
			get {
				return 2;
			}
		}

		protected override List<ModelModule> ConstructModelModules () {
			// Each assignment inside the list both stores the field and adds the module; the
			// Tapjoy module is added without a field.
			return new List<ModelModule> {
				(adsFree = new AdsFreeModule()),
				(iOSAppURL = new IOSAppURLModule()),
				(timeBasedRateUs = new TimeBasedRateUsReminderModule()),
				new TapjoyPlacementsModule(null),
				(sog = new SeeOtherGamesModule()),
				(pricing = new PricingModule()),
				(upgrades = new UpgradesModule()),
				(jobsBalance = new JobsBalanceModule()),
                (leaderboards = new LeaderboardsModule())
            };
		}
	}
}
