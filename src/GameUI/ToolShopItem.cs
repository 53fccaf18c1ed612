/*
 * Shop list entry for a tool, holding its UI references and the tool it stands for, and showing
 * one of three overlay looks through SetState.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameUI {
	public class ToolShopItem : MonoBehaviour {
		public Image toolIcon;
		public Text toolName;
		public GameObject canBuyGO;
		public GameObject lockGO;
		public GameObject upgradeRequiredGO;
		public Button button;
		[HideInInspector]
		public Tool tool;

		public enum State {
			CAN_BUY,
			/// <summary>
			/// LOCKED is pinned to 2, so OWNED becomes 3 and no member has the value 1.
			/// </summary>
			LOCKED = 2,
			OWNED
		}

		public void SetState( State state ) {
			switch (state) {
				case State.CAN_BUY:
					canBuyGO.SetActive(true);
					lockGO.SetActive(false);
                    upgradeRequiredGO.SetActive(false);
					break;
				case State.LOCKED:
					canBuyGO.SetActive(false);
					lockGO.SetActive(true);
                    upgradeRequiredGO.SetActive(true);
                    break;
				case State.OWNED:
					canBuyGO.SetActive(false);
					lockGO.SetActive(false);
                    upgradeRequiredGO.SetActive(false);
                    break;
			}
		}
	}
}
