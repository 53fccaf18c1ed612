/*
 * Runs the title screen. On start it wires the connector's button callbacks, plays music, tries to
 * show a cross-promo icon, shows or hides the leaderboard and other-games buttons based on model
 * settings, and offers an ad at most once per session. The start button additively loads the
 * current garage scene, then sets GarageState and pushes ChooseJobState onto it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Common.UI;
using Common.Managers.States;
using Common.Managers;
using Common.Money;
using Common.Audio;
using Common.Utils;
using Common.Localization;
using Common.Crosspromo;
using Common.ApiConnection;
using Common.Utils.CoreUnityIntegration;
using Gameplay;
using Gameplay.UI;
using Common.PlayReview;
using Common.PortalConnection;
using Common.Notifications;
using Common.Cloud.Callbacks;
using States.Award;
using Common.Dailydeal;
using Common.Leaderboards.Ranking;

namespace States
{
	public class TitleState : BaseUIState<TitleStateConnector>
	{
		public Sprite titleScreen;
		public Sprite logo;
		public Sprite logoIOS;

		/// <summary>
		/// Stored in PlayerPrefs under a key that includes the session number, so session 3 uses
		/// "shown.title.ad.3". A new session has no key yet, so GetInt returns 0 and this reads
		/// false.
		/// </summary>
		private bool shownAdThisSession
		{
			get { return PlayerPrefs.GetInt("shown.title.ad." + PlayerSession.GetSessionNo()) == 1; }
			set { PlayerPrefs.SetInt("shown.title.ad." + PlayerSession.GetSessionNo(), value ? 1 : 0); }
		}

		protected override bool hasBackground { get { return true; } }

		public override void StartState(StartParameter parameter)
		{
			TimeScaleHelper.value = 0;

			base.StartState(parameter);

			InitConnector();
			Manager.Get<MusicManager>().Play();

			Manager.Get<CrosspromoManager>().TryToShowIconAt(Manager.Get<CanvasManager>().canvas, this, new Vector2(1f, 0.6f));

			connector.leaderboardsGO.SetActive(Manager.Get<ModelManager>().leaderboards.LeaderboardsEnabled());

			if (!shownAdThisSession)
			{
				// The flag is set after the attempt whatever its result, so returning to the title
				// in the same session does not retry.
				TryToShowAd();
				shownAdThisSession = true;
			}

			connector.titleImage.sprite = titleScreen;
			ChooseLogo();
		}

		private void InitConnector()
		{
			connector.onStartButtonClicked = OnStart;
			connector.onSeeOtherGamesButtonClicked = OnSeeOtherGames;
			connector.onLeaderboardsButton = OnLeaderboards;
			connector.seeOtherGamesGO.SetActive(Manager.Get<ModelManager>().sog.IsSOGEnabled());
		}

		void OnStart()
		{
			// Loading additively keeps the title scene loaded, and the callback runs once loading
			// completes.
			MonoBehaviourSingleton<LoadAsync>.get.Load(SceneManager.LoadSceneAsync("Garage" + GlobalData.currentGarage, LoadSceneMode.Additive), () =>
			{
				// SetState comes first so that ChooseJobState is pushed on top of GarageState.
				Manager.Get<StateMachineManager>().SetState<GarageState>();
				Manager.Get<StateMachineManager>().PushState<ChooseJobState>();
			});
		}

		void OnSeeOtherGames()
		{
			Application.OpenURL(Manager.Get<ModelManager>().sog.GetSOGURL());
			Manager.Get<StatsManager>().SeeOtherGamesClicked();
		}

        void OnLeaderboards()
		{
			Manager.Get<SocialPlatformManager>().social.ShowRanking(Singleton<GooglePlayConstants>.get.GetIDFor
			                                                        ("leaderboardLeaderboard"));  
		}      
		
		void ChooseLogo()
		{
			connector.logoImage.sprite = logo;
		}
	}
}
