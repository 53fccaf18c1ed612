/*
 * Starts loading MainScene additively in Start, then calls onLoaded in every Update frame once
 * loading is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Gameplay
{
	public class LoadMainSceneAdditively : MonoBehaviour
	{
		public System.Action onLoaded;
		AsyncOperation loadOperation;

		void Start () {
			loadOperation = SceneManager.LoadSceneAsync ( "MainScene", LoadSceneMode.Additive );
		}

		void Update () {
			if ( loadOperation.isDone ) {
				if ( onLoaded != null ) {
					onLoaded();
				}
			}
		} 
	}
}
