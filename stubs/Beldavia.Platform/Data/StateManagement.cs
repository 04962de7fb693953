// Stand-in for the host platform's state management (Beldavia.Core.StateManagement): a family's
// states come from the data file ("state" lines); an entity's state is its MI_SM_STATE_ID_C field,
// the family's first state when the field is empty.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.StateManagement.Configuration;

namespace Beldavia.Core.StateManagement.Configuration
{
    public partial class State
    {
        internal State(string id, string caption) { ID = id; Caption = caption; }
        public string ID { get; private set; }
        public string Caption { get; private set; }
        public override string ToString() { return ID; }
    }

    public partial class StateCollection : IEnumerable<State>
    {
        private readonly List<State> _items = new List<State>();

        internal void Add(State state) { _items.Add(state); }
        public int Count { get { return _items.Count; } }
        public State this[int index] { get { return _items[index]; } }
        public State FindItem(string id) { return _items.Find(s => s.ID == id); }

        public IEnumerator<State> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class StateConfiguration
    {
        private readonly StateCollection _states = new StateCollection();

        public StateCollection States { get { return _states; } }
        public bool IsHidden { get { return false; } }
    }
}

namespace Beldavia.Core.StateManagement
{
    public partial class StateAssignment
    {
        internal StateAssignment(State state) { State = state; }
        public State State { get; private set; }
        public UserAccount AssignedUser { get; set; }
    }

    public partial class StateAssignmentCollection : IEnumerable<StateAssignment>
    {
        private readonly List<StateAssignment> _items = new List<StateAssignment>();

        internal void Add(StateAssignment assignment) { _items.Add(assignment); }
        public int Count { get { return _items.Count; } }
        public StateAssignment this[int index] { get { return _items[index]; } }

        public IEnumerator<StateAssignment> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public partial class StateManager
    {
        internal const string StateField = "MI_SM_STATE_ID_C";
        private readonly Entity _entity;
        private readonly StateAssignmentCollection _assignments = new StateAssignmentCollection();

        public event EventHandler AfterActiveStateChanged;

        internal StateManager(Entity entity)
        {
            _entity = entity;
            if (entity.Family.StateConfiguration != null)
                foreach (State state in entity.Family.StateConfiguration.States) _assignments.Add(new StateAssignment(state));
        }

        /// <summary>One assignment per state of the family.</summary>
        public StateAssignmentCollection StateAssignments { get { return _assignments; } }

        /// <summary>The assignment of the entity's current state; null when the family has no states.</summary>
        public StateAssignment ActiveState
        {
            get
            {
                if (_assignments.Count == 0) return null;
                string id = Convert.ToString(_entity.Fields[StateField].Value);
                foreach (StateAssignment assignment in _assignments)
                    if (assignment.State.ID == id) return assignment;
                return _assignments[0];
            }
        }

        /// <summary>Moves the entity to a state of its family and saves it.</summary>
        public void AdvanceToState(string stateId)
        {
            if (_entity.Family.StateConfiguration == null || _entity.Family.StateConfiguration.States.FindItem(stateId) == null)
                throw new BeldaviaException("The family " + _entity.Family.ID + " has no state " + stateId + ".");
            _entity.Fields[StateField].Value = stateId;
            _entity.Update();
            if (AfterActiveStateChanged != null) AfterActiveStateChanged(_entity, EventArgs.Empty);
        }
    }
}

namespace Beldavia.Core.Metadata
{
    public partial class EntityFamily
    {
        /// <summary>The family's states; null when its records have no states.</summary>
        public StateConfiguration StateConfiguration { get; internal set; }
        public bool IsStateManagementEnabled { get { return StateConfiguration != null; } }
    }
}

namespace Beldavia.Core.DataManager
{
    public partial class Entity
    {
        private Beldavia.Core.StateManagement.StateManager _stateManager;

        public Beldavia.Core.StateManagement.StateManager StateManager
        {
            get { return _stateManager ?? (_stateManager = new Beldavia.Core.StateManagement.StateManager(this)); }
        }
    }
}
