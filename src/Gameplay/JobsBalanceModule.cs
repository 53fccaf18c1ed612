/*
 * Remote-tunable job balance settings: delivery time, job reward and time ranges with percent
 * deviation, how many jobs are offered, test drive distance, and part damage and destroy chances.
 * FillModelDescription registers each key with a default, and the accessors read the current
 * values from settings. The number of jobs offered grows with GlobalData.jobsDone for the first
 * jobs, then switches to the configured count.
 */
using Common.Managers;
using Common.Model;
using UnityEngine;

namespace Gameplay {
	public class JobsBalanceModule : ModelModule {
		/// <summary>
		/// The key methods keep each setting name in one place for both registration and lookup.
		/// </summary>
		protected string keyDeliveryTime () {
			return "delivery.time";
		}

		protected string keyPartsDepthSummarizedMultiplier () {
			return "parts.depth.summarized.multiplier";
		}
		protected string keyMaxJobsDoneCap () {
			return "jobs.done.cap";
		} 
		protected string keyMinReward () {
			return "jobs.reward.min";
		}
		protected string keyMaxReward () {
			return "jobs.reward.max";
		}
		protected string keyRewardPercentDeviation () {
			return "jobs.reward.percent.deviation";
		}
		protected string keyMinTime () {
			return "jobs.time.min";
		}
		protected string keyMaxTime () {
			return "jobs.time.max";
		}
		protected string keyTimePercentDeviation () {
			return "jobs.time.percent.deviation";
		}
		protected string keyJobsToChooseCount () {
			return "jobs.choose.count";
		}
		protected string keyTestDriveDistance () {
			return "test.drive.distance";
		}
		protected string keyDestroyChance () {
			return "jobs.destroy.chance";
		}
		protected string keyDamageChance () {
			return "jobs.damage.chance";
		}

		/// <summary>
		/// Registers every key with its default; the two chances are given as floats and the rest
		/// as ints.
		/// </summary>
		public override void FillModelDescription ( ModelDescription descriptions ) {
			descriptions.AddDescription ( keyDeliveryTime(), 25 );
			descriptions.AddDescription ( keyPartsDepthSummarizedMultiplier(), 20 );
			descriptions.AddDescription ( keyMaxJobsDoneCap(), 30 );
			descriptions.AddDescription ( keyMinReward(), 100 );
			descriptions.AddDescription ( keyMaxReward(), 500 );
			descriptions.AddDescription ( keyRewardPercentDeviation(), 20 );
			descriptions.AddDescription ( keyMinTime(), 180 );
			descriptions.AddDescription ( keyMaxTime(), 600 );
			descriptions.AddDescription ( keyTimePercentDeviation(), 10 );
			descriptions.AddDescription ( keyJobsToChooseCount(), 6 );
			descriptions.AddDescription ( keyTestDriveDistance(), 1000 );
			descriptions.AddDescription ( keyDestroyChance(), 0.4f );
			descriptions.AddDescription ( keyDamageChance(), 0.3f );
		}

		/// <summary>
		/// No work is done here after a model download.
		/// </summary>
		public override void OnModelDownloaded () {
		}

        public int DeliveryTime () {
			return settings.GetInt ( keyDeliveryTime() );
		}

        /// <summary>
        /// Read as an int, with 20 as the registered default.
        /// </summary>
        public int PartsDepthSummarizedMultiplier () {
			return settings.GetInt ( keyPartsDepthSummarizedMultiplier() );
		}

		public int MaxJobsDoneCap () {
			return settings.GetInt ( keyMaxJobsDoneCap() );
		} 

		public int MinReward () {
			return settings.GetInt ( keyMinReward() );
		}

		public int MaxReward () {
			return settings.GetInt ( keyMaxReward() );
		}

		public int PercentRewardDeviation () {
			return settings.GetInt ( keyRewardPercentDeviation() );
		}

		public int MinTime () {
			return settings.GetInt ( keyMinTime() );
		}

		public int MaxTime () {
			return settings.GetInt ( keyMaxTime() );
		}

		public int PercentTimeDeviation () {
			return settings.GetInt ( keyTimePercentDeviation() );
		}

		/// <summary>
		/// New players see fewer choices: 0 jobs done gives 1 job, 1 gives 2, 2 gives 3, and from 3
		/// on the configured count applies, 6 by default.
		/// </summary>
		public int JobsToChooseCount(){
			// jobsDone is read from PlayerPrefs on each comparison.
			if ( GlobalData.jobsDone == 0 ) {
				return 1;
			} else if ( GlobalData.jobsDone == 1 ) {
				return 2;
			} else if ( GlobalData.jobsDone == 2 ) {
				return 3;
			} else {
				return settings.GetInt ( keyJobsToChooseCount() );
			}
		}

		/// <summary>
		/// Read as an int, with 1000 as the registered default.
		/// </summary>
		public int TestDriveDistance () {
			return settings.GetInt ( keyTestDriveDistance() );
		}

		public float GetChanceOfDestroyingPart () {
			return settings.GetFloat ( keyDestroyChance(), 0.04f );
		}

		public float GetChanceOfDamagingPart () {
			return settings.GetFloat ( keyDamageChance(), 0.3f );
		}
	}
}
