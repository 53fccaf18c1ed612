// Stand-in for the maker's shared framework (can't be had): UI states, canvas, music and the coin counter.
// Crosspromo and the sign-in/leaderboard service are not rebuilt: they log what they are asked.
using System;
using System.Linq;
using Common.Managers;
using Common.Managers.States;
using UnityEngine;
using UnityEngine.UI;

namespace Common.UI
{
    /// <summary>A state whose connector holds its UI, shown while the state runs.</summary>
    public class BaseUIState<TConnector> : State where TConnector : Component
    {
        protected TConnector connector;
        protected virtual bool hasBackground { get { return false; } }

        public override void StartState(StartParameter parameter)
        {
            connector = FindObjectOfType<TConnector>(true);
            connector.gameObject.SetActive(true);
        }

        public override void EndState() => connector.gameObject.SetActive(false);
    }

    public class CanvasManager : Manager
    {
        public Canvas canvas => GetComponent<Canvas>();
    }
}

namespace Common.Audio
{
    public class MusicManager : Manager
    {
        public void Play() => GetComponent<AudioSource>().Play();
    }
}

namespace Common.Crosspromo
{
    public class CrosspromoManager : Manager
    {
        public void TryToShowIconAt(Canvas canvas, State state, Vector2 position) =>
            Debug.Log("Crosspromo: icon asked for " + state.GetType().Name);
    }
}

namespace Common.Leaderboards.Ranking
{
    public class SocialPlatformManager : Manager
    {
        public readonly SocialPlatform social = new SocialPlatform();

        public class SocialPlatform
        {
            public void ShowRanking(string id) => Debug.Log("Leaderboards: ranking " + id);
        }
    }

    public class GooglePlayConstants
    {
        /// <summary>The GPGSIds constant whose name, without underscores, matches, case ignored.</summary>
        public string GetIDFor(string name) => (string)typeof(GPGSIds).GetFields()
            .First(f => string.Equals(f.Name.Replace("_", ""), name, StringComparison.OrdinalIgnoreCase)).GetValue(null);
    }
}

namespace Common.GameUI
{
    /// <summary>Shows a number on its object's Text, moving to a new value over a few frames.</summary>
    public class AnimatedTextCounter : MonoBehaviour
    {
        int shown, target, step;

        public void AnimateTo(int value, bool immediate)
        {
            target = value;
            step = Math.Max(1, Math.Abs(value - shown) / 10);
            if (immediate)
                Show(value);
        }

        void Update()
        {
            if (shown != target)
                Show(shown < target ? Math.Min(shown + step, target) : Math.Max(shown - step, target));
        }

        void Show(int value)
        {
            shown = value;
            GetComponent<Text>().text = value.ToString();
        }
    }
}
