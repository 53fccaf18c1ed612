/*
 * Keeps pending part deliveries in PlayerPrefs under "deliveries" as JSON that maps each part key
 * to seconds after Misc.DefaultDate. Every call reloads the stored data and converts it to
 * DateTime lists. Every save first credits due deliveries to the owned part counts through
 * GlobalData.AddPart, so Update is what delivers parts that have arrived.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Managers;
using Common.Utils;
using Mechanic;
using UnityEngine;

namespace Gameplay {
	public static class DeliveryData {
		/// <summary>
		/// A list added here for a missing part exists only in the returned copy and is never
		/// saved, so callers get an empty list.
		/// </summary>
		private static List<System.DateTime> GetPartDeliveries ( string part ) {
			var dict = GetPartsWithDeliveries();

			if ( !dict.ContainsKey ( part ) ) {
				dict[ part ] = new List<System.DateTime>();
			}
			return dict[ part ];
		}

		public static Dictionary<string, List<System.DateTime>> GetPartsWithDeliveries () {
			if ( PlayerPrefs.HasKey ( "deliveries" ) ) {
				var floatDict = JSONHelper.Deserialize<Dictionary<string, List<float>>> ( PlayerPrefs.GetString ( "deliveries" ) );
				var dict = new Dictionary<string, List<System.DateTime>>();
				foreach ( string key in floatDict.Keys ) {
					dict[ key ] = new List<System.DateTime>();
					for ( int i = 0 ; i < floatDict[ key ].Count ; i++ ) {
						float time = floatDict[ key ][ i ];
						dict[ key ].Add ( Misc.DefaultDate().AddSeconds ( time ) );
					}
				}
				return dict;
			} else {
				return EmptyDictionary();
			}
		}

		/// <summary>
		/// This is a load-and-save round trip; saving runs RemoveOldDates, which credits deliveries
		/// that are due.
		/// </summary>
		public static void Update () {
			SaveDictionary ( GetPartsWithDeliveries() );
		}

		private static void SaveDictionary ( Dictionary<string, List<System.DateTime>> dict ) {
			// Due dates are credited and dropped before serializing, so the stored data holds only
			// future deliveries.
			dict = RemoveOldDates ( dict );

			var floatDict = new Dictionary<string, List<float>>();
			foreach ( string key in dict.Keys ) {
				floatDict[ key ] = new List<float>();
				for ( int i = 0 ; i < dict[ key ].Count ; i++ ) {
					floatDict[ key ].Add ( Misc.ToFloat ( dict[ key ][ i ] ) );
				}
			}

			PlayerPrefs.SetString ( "deliveries", JSONHelper.ToJSON ( floatDict ) );
		}

		public static void AddDelivery ( string part, System.DateTime deliveryTime, int quantity=1 ) {
			var dict = GetPartsWithDeliveries();
			if ( !dict.ContainsKey ( part ) ) {
				dict[ part ] = new List<System.DateTime>();
			}

			// Each unit is a separate entry with the same time, e.g. quantity 3 adds three equal
			// dates.
			for ( int i = 0; i < quantity; i++ ) {
				dict[ part ].Add ( deliveryTime );
			}

			SaveDictionary ( dict );
		}

		public static bool HasDelivery ( string part ) {
			var list = GetPartDeliveries ( part );
			return list != null && list.Count > 0;
		}

		public static System.DateTime GetNextDeliveryTime ( string part ) {
			var list = GetPartDeliveries ( part );
			// Past dates are filtered out; if none are left, FirstOrDefault yields
			// default(DateTime).
			return list.Where ( d => d > System.DateTime.Now ).OrderBy ( d => d ).FirstOrDefault();
		}

		public static void RemoveNextDelivery ( string part ) {
			var dict = GetPartsWithDeliveries();
			if ( dict.ContainsKey ( part ) && dict[ part ].Count > 0 ) {
				var firstDate = dict[ part ].Min();
				// Takes every entry within one second of the earliest date; e.g. dates at t,
				// t+0.5s and t+5s remove the first two, and each is credited as one part.
				var removeDeliveries = dict[ part ].Select ( dt => new { dt = dt, time = (dt - firstDate).TotalSeconds } ).Where ( a => a.time < 1 ).Select ( a => a.dt ).ToArray();
				foreach ( var removeDate in removeDeliveries ) {
					GlobalData.AddPart ( part );
					dict[ part ].Remove ( removeDate );
				}
				SaveDictionary ( dict );
			}
		}

		private static Dictionary<string, List<System.DateTime>> RemoveOldDates ( Dictionary<string, List<System.DateTime>> dict ) {
			List<string> keys = dict.Keys.ToList();

			foreach ( string k in keys ) {
				var value = dict[ k ];
				// The index advances only when nothing was removed, because RemoveAt shifts later
				// items down.
				for ( int i = 0; i < value.Count; ) {
					if ( value[ i ] <= System.DateTime.Now ) {
						GlobalData.AddPart ( k );
						value.RemoveAt ( i );
					} else {
						i++;
					}
				}
				dict[ k ] = value;
			}

			return dict;
		}

		private static Dictionary<string, List<System.DateTime>> EmptyDictionary () {
			return new Dictionary<string, List<System.DateTime>>();
		}
	}
}
