/*
 * Remote-tunable prices: coins per ad, analysis price, starting money, part price multiplier,
 * instant delivery price and one price per garage. The garage keys depend on how many garage
 * entries the scene's GameConfig holds, so that object must exist when FillModelDescription runs.
 */
using Common.Managers;
using Common.Model;
using Mechanic;
using UnityEngine;

namespace Gameplay {
	public class PricingModule : ModelModule {
		/// <summary>
		/// Garage ids map to keys such as "price.garage.2".
		/// </summary>
		protected string keyGaragePrice ( int id ) {
			return "price.garage." + id;
		}

        protected string keyAnalizePrice()
        {
            return "price.analize";
        }

        protected string keyCoinsForAd () {
			return "ad.coins";
		}

		protected string keyInitialMoney () {
			return "coins.start";
		}

		protected string keyPartPriceMultiplier () {
			return "part.price.multiplier";
		}

		protected string keyGetItNowPrice () {
			return "part.instant.delivery.price";
		}

		public override void FillModelDescription ( ModelDescription descriptions ) {
			descriptions.AddDescription ( keyCoinsForAd(), 600 );
			descriptions.AddDescription ( keyAnalizePrice(), 600);
			descriptions.AddDescription ( keyInitialMoney(), 500 );
			descriptions.AddDescription ( keyPartPriceMultiplier(), 1f );
			descriptions.AddDescription ( keyGetItNowPrice(), 100 );
            GameConfig gameConfig = Object.FindObjectOfType<GameConfig>();
            // Garage i defaults to i*1000 coins, so garage 0 is free and garage 3 costs 3000.
            for( int i = 0; i < gameConfig.garageDetails.Length; i++ )
            {
                descriptions.AddDescription (keyGaragePrice( i ), i * 1000);
            }
		}

		public override void OnModelDownloaded () {
		}

        public int CoinsForAd()
        {
			return settings.GetInt ( keyCoinsForAd() );
		}

        public int GaragePrice(int id)
        {
            return settings.GetInt(keyGaragePrice(id));
        }


        public int AnalizePrice()
        {
            return settings.GetInt(keyAnalizePrice());
        }

        /// <summary>
        /// GlobalData.coins reads this when no coin count is saved yet; the default is 500.
        /// </summary>
        public int InitialMoney()
        {
			return settings.GetInt(keyInitialMoney());
		}

		/// <summary>
		/// Float setting, with 1 as the default.
		/// </summary>
		public float GetPartPriceMultiplier () {
			return settings.GetFloat ( keyPartPriceMultiplier() );
		}

		public int GetItNowPrice () {
			return settings.GetInt ( keyGetItNowPrice() );
		}
	}
}
