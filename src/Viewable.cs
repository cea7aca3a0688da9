/// <summary>
/// Anything that SceneMgr keeps on its overlay stack: the table, or a window holding a message form.
/// </summary>
public interface Viewable {
    string Name();
    bool CanRemove();
    void BecomeVisible(int depth);
    void BecomeInvisible();
    void Remove();
}
