/*
 * Shop list entry for a vehicle part, holding its UI references and switching its overlays between
 * a buyable look and an upgrade-required look.
 */
using UnityEngine;
using UnityEngine.UI;
using VehicleAssembly;

namespace GameUI {
	public class PartShopItem : MonoBehaviour {
		public Image partIcon;
		public Text partName;
		public Text owned;
		public GameObject canBuyGO;
		public GameObject needToUnlockGO;
		public GameObject lockGO;
		public Button button;
		public VehiclePartData vehiclePartData;

		public enum State {
			CAN_BUY,
			NEED_UPGRADE
		}

		public void SetState( State state ) {
			switch (state) {
				case State.CAN_BUY:
					canBuyGO.SetActive(true);
					needToUnlockGO.SetActive(false);
					lockGO.SetActive(false);
					break;
				// The upgrade-required look shows both the unlock hint and the lock, and hides the
				// buy overlay.
				case State.NEED_UPGRADE:
					canBuyGO.SetActive(false);
					needToUnlockGO.SetActive(true);
					lockGO.SetActive(true);
					break;
			}
		}
	}
}
