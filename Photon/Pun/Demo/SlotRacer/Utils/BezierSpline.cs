using UnityEngine;

namespace Photon.Pun.Demo.SlotRacer.Utils
{
    /// <summary>
    /// The slot racer's spline component; BezierSplineInspector is its inspector.
    /// </summary>
    public class BezierSpline : MonoBehaviour
    {
    }
}
