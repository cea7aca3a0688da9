using System;
using UnityEngine;

/// <summary>
/// The ellipse the chairs sit on. Each chair has an angle in degrees from the centre (chair 0, the
/// user, at the bottom). Angles returned for placing widgets are in degrees about z.
/// </summary>
public class Ellipse
{
    protected Vector2 center;
    protected Vector2 radius;
    protected float[] angles;

    public Ellipse(Vector2 center, Vector2 radius, float[] angles)
    {
        this.center = center;
        this.radius = radius;
        this.angles = angles;
    }

    public Vector2 Point(int chairNum)
    {
        double a = angles[chairNum] * Math.PI / 180.0;
        return new Vector2(center.x + radius.x * (float)Math.Cos(a), center.y + radius.y * (float)Math.Sin(a));
    }

    /// <summary>
    /// The direction, in radians, of the outward normal of the ellipse (of the same shape) through p.
    /// </summary>
    public float NormalRadiansOfPoint(Vector2 p)
    {
        return (float)Math.Atan2((p.y - center.y) / (radius.y * radius.y), (p.x - center.x) / (radius.x * radius.x));
    }

    /// <summary>
    /// The z angle that turns a widget's bottom toward the table's centre, for an outward normal
    /// in radians: 0 at the top of the table, 180 (or -180) at the bottom.
    /// </summary>
    public float RadiansToBottomAngle(float radians)
    {
        return (float)(radians * 180.0 / Math.PI) - 90f;
    }

    public float Rotation(int chairNum)
    {
        return RadiansToBottomAngle(NormalRadiansOfPoint(Point(chairNum)));
    }

    /// <summary>
    /// An offset given as for the bottom chair (x to the right, y toward the centre) turned to the
    /// chair's place on the ellipse.
    /// </summary>
    public Vector2 PointOffset(int chairNum, Vector2 offset)
    {
        double r = (Rotation(chairNum) + 180f) * Math.PI / 180.0;
        float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
        return new Vector2(offset.x * c - offset.y * s, offset.x * s + offset.y * c);
    }
}
