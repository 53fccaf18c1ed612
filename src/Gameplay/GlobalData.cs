/*
 * Static game state shared across scenes: the repair scene, the generated jobs and the current job
 * live in memory. Coins, jobs done, the selected vehicle and garage, per-part counts and garage
 * unlocks persist in PlayerPrefs.
 */
using System.Collections.Generic;
using Common.Managers;
using Mechanic;
using UnityEngine;

namespace Gameplay {
	public static class GlobalData {
		public static RepairVehicleScene repairVehicleScene;
		public static List<Job> generatedJobs;
		public static Job currentJob;

		public static int coins {
			get {
				// A player with no saved value starts with the pricing module's initial money.
				return PlayerPrefs.GetInt ( "coins", Manager.Get<ModelManager>().pricing.InitialMoney() );
			}
			set {
				PlayerPrefs.SetInt ( "coins", value );
				// Every write also refreshes the top bar coin counter with animation.
				Manager.Get<GameUI.CommonUIManager> ().RefreshTopBarCoins ( false );
			}
		}

		public static int jobsDone {
			get {
				return PlayerPrefs.GetInt ( "jobs.done", 0 );
			}
			set {
				PlayerPrefs.SetInt ( "jobs.done", value );
			}
		}

		public static int CurrentVehicle {
			get {
				return PlayerPrefs.GetInt ( "vehicle", 0 );
			}

			set {
				PlayerPrefs.SetInt ( "vehicle", value );
			}
		}

        public static int currentGarage
        {
            get
            {
                return PlayerPrefs.GetInt("garage", 0);
            }

            set
            {
                PlayerPrefs.SetInt("garage", value);
            }
        }

        public static int PartCount ( string partKey ) {
            return PlayerPrefs.GetInt ( partKey, 0 );
        }

        /// <summary>
        /// Part counts use the part key itself as the PlayerPrefs key.
        /// </summary>
        public static void AddPart ( string partKey ) {
			var i = PlayerPrefs.GetInt ( partKey, 0 );
			PlayerPrefs.SetInt ( partKey, ++i );

		}

		public static void RemovePart ( string partKey ) {
			var i = PlayerPrefs.GetInt ( partKey, 0 );
			PlayerPrefs.SetInt ( partKey, --i );
		}

        public static void UnlockGarage ( int id )
        {
            // Unlock flags use keys like "garage2", which are separate from the plain "garage" key
            // that holds the current garage.
            PlayerPrefs.SetInt ( "garage" + id, 1);
        }

        public static bool LockedGarage(int id)
        {
            return PlayerPrefs.GetInt("garage" + id, 0) == 0;
        }
    }
}
