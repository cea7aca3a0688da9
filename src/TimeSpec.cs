/// <summary>
/// A duration setting as Config stores it: seconds at normal play speed, and the play speeds that
/// the duration may follow (the table's speed is held between minSpeed and maxSpeed).
/// </summary>
public class TimeSpec
{
    public float secs;
    public float minSpeed = 0f;
    public float maxSpeed = float.MaxValue;
}
