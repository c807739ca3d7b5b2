using UnityEngine;

/// <summary>
/// Quadratic Bezier curves for flight paths (tweened with DOLocalPath).
/// </summary>
public static class BezierUtils
{
    /// <summary>
    /// segmentNum points along the curve from start to end bent toward control, at t = 1/n ... 1:
    /// the start itself is left out (the tween starts there), the last point is the end.
    /// </summary>
    public static Vector3[] GetBeizerList(Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint, int segmentNum)
    {
        Vector3[] path = new Vector3[segmentNum];
        for (int i = 1; i <= segmentNum; i++)
        {
            float t = i / (float)segmentNum;
            path[i - 1] = GetBezierPoint(t, startPoint, controlPoint, endPoint);
        }
        return path;
    }

    private static Vector3 GetBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        return u * u * p0 + 2 * u * t * p1 + t * t * p2;
    }
}
