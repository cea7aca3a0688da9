// Stand-in for Unity UI's UnityEngine.UI.Toggle and ToggleGroup (engine not available here).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public enum ToggleTransition { None, Fade }
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (value == null) return;
                value.RegisterToggle(this);
                if (m_IsOn && IsActive()) value.NotifyToggleOn(this);
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        // Members join their group when they wake (a loaded or copied toggle has its group set already).
        void Awake() { if (m_Group != null) m_Group.RegisterToggle(this); }
        void OnDestroy() { if (m_Group != null) m_Group.UnregisterToggle(this); }

        // A pointer click: flips the toggle when active and interactable.
        internal bool Press()
        {
            if (!IsActive() || !IsInteractable()) return false;
            isOn = !isOn;
            return true;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
        public bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }

        // Switches every other member off (each fires its own onValueChanged).
        public void NotifyToggleOn(Toggle toggle)
        {
            // A toggle that is not in the group passes here unchecked, while Unity throws an
            // ArgumentException for it.
            foreach (var t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false;
        }
    }
}
