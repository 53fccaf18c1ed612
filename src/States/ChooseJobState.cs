/*
 * A state that puts the top bar in BackAndCoins mode, passing null as the second argument, both on
 * start and on resume.
 */
using Common.Managers;
using Common.Managers.States;
using GameUI;

namespace States
{
	public class ChooseJobState : State
	{
		public override void StartState ( StartParameter parameter )
		{
			ResumeState ();
		}

		public override void ResumeState ()
		{
			Manager.Get<CommonUIManager>().topBar.RefreshButtons ( TopBarController.TopBarMode.BackAndCoins, null );
		}
	}
}
