using UnityEngine;

/// <summary>
/// A place on the table and the angle (degrees about z) a widget is turned to there.
/// </summary>
public class Positioner
{
    public Vector2 center;
    public float rotation;

    public Positioner(Vector2 center, float rotation = 0f)
    {
        this.center = center;
        this.rotation = rotation;
    }

    /// <summary>
    /// Moves the widget to the centre, keeping its depth (z) and its turn about y (a mirrored
    /// sprite stays mirrored); tilt turns it about x.
    /// </summary>
    public void Set(Transform t, float tilt = 0f)
    {
        t.localPosition = new Vector3(center.x, center.y, t.localPosition.z);
        t.localEulerAngles = new Vector3(tilt, t.localEulerAngles.y, rotation);
    }
}
