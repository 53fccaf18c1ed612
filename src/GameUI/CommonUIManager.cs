/*
 * A manager that holds the top bar and has it refresh its coins, immediately, on Start.
 */
using Common.Managers;

namespace GameUI
{
	public class CommonUIManager : Manager
	{
		public TopBarController topBar;

		void Start ()
		{
			RefreshTopBarCoins ( true );
		}

		public void RefreshTopBarCoins ( bool immediate )
		{
			topBar.RefreshCoins ( immediate );
		}
	}
}
