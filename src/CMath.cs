/*
 * Static geometry helpers that keep no state: an interval overlap test, a generic clamp, squared
 * distances, a full-circle angle between 2D vectors, and box-box and box-circle overlap tests.
 * IsAABBIntersectCircle builds on Clamp.
 */
using Pure.Util;
using System;
using UnityEngine;


public class CMath
{
    public CMath()
    {

    }

    /// <summary>
    /// Tests whether the ranges [minpos1, maxpos1] and [minpos2, maxpos2] overlap, choosing the
    /// branch by which range starts first. When range 1 starts first, ends that touch count:
    /// (0,5,5,10) gives true. Otherwise range 1 must start strictly before range 2 ends.
    /// </summary>
    public static bool IsInside( float minpos1, float maxpos1, float minpos2, float maxpos2 )
    {
        if (minpos1 < minpos2)
        {
            if (maxpos1 < minpos2)
                return false;
            else
                return true;
        }
        else
        {
            if (minpos1 < maxpos2)
                return true;
            else
                return false;
        }
    }

    //模擬 C++ StL 的 std::clamp ()
    public static T Clamp<T>( T value, T min, T max )
       where T : System.IComparable<T>
    {
        T result = value;
        // Max is checked before min, so when min is larger than max, a value below min ends up as
        // min. Clamp(7, 0, 5) gives 5.
        if (value.CompareTo( max ) > 0)
            result = max;
        if (value.CompareTo( min ) < 0)
            result = min;
        return result;
    }

    public static double DistanceSquare( double x1, double y1, double x2, double y2 )
    {
        double xDis = x1 - x2;
        double yDis = y1 - y2;
        return xDis * xDis + yDis * yDis;
    }

    public static float DistanceSquare<T>( float x1, float y1, float x2, float y2 )
    {
        float xDis = x1 - x2;
        float yDis = y1 - y2;
        return xDis * xDis + yDis * yDis;
    }

    //利用內積與外積取得全方向之夾角
    public static float SAngle( Vector2 from1, Vector2 to1 )
    {
        float angle = Vector2.Angle( from1, to1 );
        // Vector2.Angle is unsigned (0 to 180), so the turn direction comes from the sign of z in
        // the cross product, with both vectors lifted to 3D with z = 0. From (1,0) to (0,-1) the
        // angle is 90 and cross.z is -1, so the result is 270.
        Vector3 cross = Vector3.Cross( from1, to1 );
        if (cross.z < 0.0f)
            angle = 360.0f - angle;

        return angle;
    }

    public static bool IsAABBIntersectAABB( Vector2 ExtA, Vector2 PosA, Vector2 ExtB, Vector2 PosB )
    {
        if (Mathf.Abs( PosA.x - PosB.x ) < ExtA.x + ExtB.x && Mathf.Abs( PosA.y - PosB.y ) < ExtA.y + ExtB.y)
            return true;

        return false;
    }

    public static bool IsAABBIntersectCircle( float RectLeft, float RectRight, float RectTop, float RectBottom, float cx, float cy, float cr )
    {
        // Find the closest point to the circle within the rectangle
        float closestX = Clamp( cx, RectLeft, RectRight );
        // RectTop is the lower clamp bound and RectBottom the upper one, so top must be the
        // smaller y value.
        float closestY = Clamp( cy, RectTop, RectBottom );

        // Calculate the distance between the circle's center and this closest point
        float distanceX = cx - closestX;
        float distanceY = cy - closestY;

        // If the distance is less than the circle's radius, an intersection occurs
        float distanceSquared = (distanceX * distanceX) + (distanceY * distanceY);
        return distanceSquared < (cr * cr);
    }
}
