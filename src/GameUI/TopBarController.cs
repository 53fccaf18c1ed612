/*
 * Drives the shared top bar: which of the back button, the coin area and the timer are visible,
 * plus the animated coin total and the timer text. Callers pass a mode and an optional return
 * callback to RefreshButtons, and the back button then runs that callback or, if none was given,
 * pops the current state. The add-coins button pushes the watch-ads pop-up state and stays
 * disabled until a later RefreshButtons call finds that state is no longer current.
 */
using UnityEngine;
using UnityEngine.UI;
using Gameplay;
using Common.Managers;
using States;

namespace GameUI
{
	public class TopBarController : MonoBehaviour
	{
		public delegate void OnReturnTransition();

		/// <summary>
		/// Replaced on every RefreshButtons call, so passing null clears an earlier callback.
		/// </summary>
		private OnReturnTransition onReturnTransition;

		public Button backButton;
		public GameObject addCoinsGO;
		public Button addCoinsButton;
		public GameObject timerGO;
		public Text timer;
		public Common.GameUI.AnimatedTextCounter coinsCounter;

		public enum TopBarMode
		{
			Back,
			BackAndCoins,
			BackAndTimer,
			All,
			Hidden,
            Coins
		}

		/// <summary>
		/// The last time written to the timer text; SetTime compares new values against it.
		/// </summary>
		private float shownTime;

		void Awake ()
		{
			backButton.onClick.AddListener ( OnReturn );
			addCoinsButton.onClick.AddListener ( OnAddCoins );
		}

		public void RefreshButtons ( TopBarMode mode, OnReturnTransition onReturnTransition )
		{
			this.onReturnTransition = onReturnTransition;

			// Re-enables the add-coins button that OnAddCoins disabled, unless the ads pop-up is
			// still the current state.
			if ( !Manager.Get<StateMachineManager>().IsCurrentStateA<WatchXAdsPopUpState>() ) {
				addCoinsButton.interactable = true;
			}

			switch ( mode ) {
				case TopBarMode.Back:
					backButton.gameObject.SetActive ( true );
					addCoinsGO.SetActive ( false );
					timerGO.SetActive ( false );
					break;
				case TopBarMode.BackAndCoins:
					backButton.gameObject.SetActive ( true );
					addCoinsGO.SetActive ( true );
					timerGO.SetActive ( false );
					break;
				case TopBarMode.BackAndTimer:
					backButton.gameObject.SetActive ( true );
					addCoinsGO.SetActive ( false );
					timerGO.SetActive ( true );
					break;
				case TopBarMode.All:
					backButton.gameObject.SetActive ( true );
					addCoinsGO.SetActive ( true );
					timerGO.SetActive ( true );
					break;
                case TopBarMode.Coins:
                    backButton.gameObject.SetActive(false);
                    addCoinsGO.SetActive(true);
					timerGO.SetActive ( false );
					break;
                // Hidden lands here and hides all three elements.
                default:
					backButton.gameObject.SetActive ( false );
					addCoinsGO.SetActive ( false );
					timerGO.SetActive ( false );
					break;
			}	

		}

		public void RefreshCoins ( bool immediate )
		{
			coinsCounter.AnimateTo ( GlobalData.coins, immediate );
		}

		public void SetTime ( float time )
		{
			// The text is rewritten only when the time moves more than 1 from the last shown
			// value; e.g. with 10 shown, 10.5 is skipped and 11.2 updates.
			if ( Mathf.Abs ( time - shownTime ) > 1 ) {
				timer.text = Misc.TimeToString ( time );
				shownTime = time;
			}
		}

		void OnAddCoins ()
		{
			if (!Manager.Get<StateMachineManager>().IsCurrentStateA<WatchXAdsPopUpState>()) {
				Manager.Get<StateMachineManager>().PushState<WatchXAdsPopUpState>();
				addCoinsButton.interactable = false;
			}
		}

		void OnReturn ()
		{
			if ( onReturnTransition == null ) {
				Manager.Get<StateMachineManager>().PopState();
			} else {
				onReturnTransition();
			}
		}
	}
}
