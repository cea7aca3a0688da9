/// <summary>
/// Base of every form builder: the built form and its top element. MessageFormBuilderHC hides both
/// with typed versions.
/// </summary>
public abstract class FormBuilder {
    public MessageForm form { get; protected set; }
    public FormElement formElement { get; protected set; }
}
