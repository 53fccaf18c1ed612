/*
 * Connects the title screen's three buttons to three delegate fields during Awake; each listener
 * reads its field only when clicked, so a callback can be set or replaced any time before its
 * button is clicked, and it must be set by then.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay.UI
{
	/// <summary>
	/// The title screen's UI, whose buttons call the callbacks that TitleState sets.
	/// </summary>
	public class TitleStateConnector : MonoBehaviour
	{
		public System.Action onStartButtonClicked;
		public System.Action onSeeOtherGamesButtonClicked;
		public System.Action onLeaderboardsButton;

		public GameObject seeOtherGamesGO;
		public GameObject leaderboardsGO;
		public Image titleImage;
		public Image logoImage;
		public Button startButton;
		public Button seeOtherGamesButton;
		public Button leaderboardsButton;

		void Awake ()
		{
			startButton.onClick.AddListener ( () => onStartButtonClicked () );
			seeOtherGamesButton.onClick.AddListener ( () => onSeeOtherGamesButtonClicked () );
			leaderboardsButton.onClick.AddListener ( () => onLeaderboardsButton () );
		}
	}
}
