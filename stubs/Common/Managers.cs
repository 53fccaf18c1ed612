// Stand-in for the maker's shared framework (can't be had): managers and the state machine.
using System.Collections.Generic;
using Common.Managers.States;
using Gameplay;
using UnityEngine;

namespace Common.Managers
{
    public class Manager : MonoBehaviour
    {
        public static T Get<T>() where T : Manager => FindObjectOfType<T>();
    }

    /// <summary>A stack of states, which are components of the loaded scenes.</summary>
    public class StateMachineManager : Manager
    {
        readonly List<State> stack = new List<State>();

        State current => stack.Count > 0 ? stack[stack.Count - 1] : null;

        public void SetState<T>() where T : State
        {
            while (stack.Count > 0)
                EndCurrent();
            PushState<T>();
        }

        public void PushState<T>() where T : State
        {
            var state = FindObjectOfType<T>(true);
            stack.Add(state);
            Debug.Log("State started: " + typeof(T).Name);
            state.StartState(null);
        }

        public void PopState()
        {
            EndCurrent();
            if (current != null)
            {
                Debug.Log("State resumed: " + current.GetType().Name);
                current.ResumeState();
            }
        }

        public bool IsCurrentStateA<T>() where T : State => current is T;

        void EndCurrent()
        {
            var state = current;
            stack.RemoveAt(stack.Count - 1);
            Debug.Log("State ended: " + state.GetType().Name);
            state.EndState();
        }
    }

    /// <summary>Analytics are not rebuilt: the event is logged.</summary>
    public class StatsManager : Manager
    {
        public void SeeOtherGamesClicked() => Debug.Log("Stats: see other games clicked");
    }
}

namespace Common.Managers.States
{
    public class StartParameter { }

    public class State : MonoBehaviour
    {
        public virtual void StartState(StartParameter parameter) { }
        public virtual void ResumeState() { }
        public virtual void EndState() { }

        /// <summary>Ads are not rebuilt: the request is logged and nothing is shown.</summary>
        protected void TryToShowAd() => Debug.Log("Ads: interstitial requested, context " + AdsContext.StateToStringId(this));
    }
}
