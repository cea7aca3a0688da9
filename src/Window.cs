/*
 * Adapts a MessageForm to the Viewable interface by forwarding calls to the form and toggling this
 * GameObject. form must be set before any member is used.
 */
using UnityEngine;

public class Window : MonoBehaviour, Viewable
{
    public MessageForm form { get; set; }

    public string Name()
    {
        return form.gameObject.name;
    }

    public bool CanRemove()
    {
        return form.CanRemove();
    }

    public void BecomeVisible(int depth)
    {
        // The object is activated before the form is told. In BecomeInvisible the form is told
        // first and the object is deactivated after.
        gameObject.SetActive(true);
        form.BecomeVisible(depth);
    }

    public void BecomeInvisible()
    {
        form.BecomeInvisible();
        gameObject.SetActive(false);
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

    public virtual void Destroy()
    {
        Destroy(gameObject);
    }
}
