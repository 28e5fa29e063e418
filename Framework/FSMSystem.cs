using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Finite state machine over named states. Entering the current state again exits and enters it.
    /// </summary>
    public class FSMSystem
    {
        private Dictionary<string, IFSMState> _states = new Dictionary<string, IFSMState>();
        private IFSMState _current;

        /// <summary>
        /// Name of the current state; it changes before the new state's OnEnter runs, so a state
        /// may enter another one from its own OnEnter.
        /// </summary>
        public string currentState { get; private set; }

        public void AddState(IFSMState state)
        {
            _states[state.Name] = state;
        }

        public void EnterState(string name, params object[] param)
        {
            IFSMState state;
            if (!_states.TryGetValue(name, out state))
            {
                Debug.LogErrorFormat("state {0} not found", name);
                return;
            }
            if (!state.TryEnter(param))
                return;
            if (_current != null)
                _current.OnExit();
            _current = state;
            currentState = name;
            state.OnEnter(param);
        }

        public bool IsInState(string name)
        {
            return currentState == name;
        }
    }
}
