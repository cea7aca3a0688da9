// Stand-in for Unity UI's UnityEngine.UI.InputField (engine not available here).
using System.Text;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        [SerializeField] Text m_TextComponent;
        [SerializeField] Graphic m_Placeholder;
        [SerializeField] ContentType m_ContentType;
        [SerializeField] InputType m_InputType;
        [SerializeField] LineType m_LineType;
        [SerializeField] TouchScreenKeyboardType m_KeyboardType;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] Color m_SelectionColor = new Color(0.66f, 0.81f, 1f, 0.75f);
        [SerializeField] Color m_ActiveTextColor = new Color(0f, 0f, 0f, 1f);
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public InputType inputType { get { return m_InputType; } set { m_InputType = value; m_ContentType = ContentType.Custom; UpdateLabel(); } }
        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        public TouchScreenKeyboardType keyboardType { get { return m_KeyboardType; } set { m_KeyboardType = value; } }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = System.Math.Max(0, value); } }
        public Color selectionColor { get { return m_SelectionColor; } set { m_SelectionColor = value; } }
        public Color activeTextColor { get { return m_ActiveTextColor; } set { m_ActiveTextColor = value; } }

        // Choosing a content type sets the input type that goes with it.
        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                // Only the input type follows the content type in this stub. Unity's content type
                // also sets the line type, keyboard type and character validation.
                if (value != ContentType.Custom)
                    m_InputType = value == ContentType.Password || value == ContentType.Pin ? InputType.Password
                        : value == ContentType.Autocorrected ? InputType.AutoCorrect : InputType.Standard;
                UpdateLabel();
            }
        }

        // Setting text (by code or by typing) filters it and fires onValueChanged when it changed.
        public string text
        {
            get { return m_Text; }
            set
            {
                string t = Filter(value ?? "");
                if (t == m_Text) return;
                m_Text = t;
                UpdateLabel();
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        [System.Obsolete("value has been renamed to text")]
        public string value { get { return text; } set { text = value; } }

        // What the field shows: the text, masked for passwords.
        internal string shownText { get { return m_InputType == InputType.Password ? new string('*', m_Text.Length) : m_Text; } }

        // A user's edit: the text as typed, then the end of editing.
        internal void Type(string typed)
        {
            text = typed;
            m_OnEndEdit.Invoke(m_Text);
        }

        string Filter(string s)
        {
            if (m_LineType == LineType.SingleLine) s = s.Replace("\n", "").Replace("\r", "").Replace("\t", "");
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (m_CharacterLimit > 0 && sb.Length >= m_CharacterLimit) break;
                bool ok;
                switch (m_ContentType)
                {
                    case ContentType.IntegerNumber: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0); break;
                    case ContentType.DecimalNumber: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0) || (c == '.' && sb.ToString().IndexOf('.') < 0); break;
                    case ContentType.Pin: ok = char.IsDigit(c); break;
                    // char.IsLetterOrDigit also passes non-ASCII letters and digits, while Unity's
                    // alphanumeric check accepts only ASCII letters and digits.
                    case ContentType.Alphanumeric: ok = char.IsLetterOrDigit(c); break;
                    default: ok = true; break;
                }
                if (ok) sb.Append(c);
            }
            return sb.ToString();
        }

        void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = shownText;
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
        }
    }
}
