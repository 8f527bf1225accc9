/*
 * Steers an AI car around a loop of waypoints, taken in child order from Path, by handing each one
 * to CarAIControl as its target. Update advances the index i whenever Car comes within 4 units of
 * the current waypoint, and it rewrites the target every frame. The Reverse coroutine waits 8
 * seconds, re-enables both car scripts, and then moves i five waypoints back or forward, depending
 * on forward and reverse.
 */
using System.Collections;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;

public class WP : MonoBehaviour
{
    public GameObject Path;
    public GameObject Car;
    public Transform currentposition;
    public CarAIControl Script;
    public CarController ControlScript;
    public int i;
    public bool forward = true;
    private int TotalChild;
    private float steer = 1f;
    public bool firstchange = true;
    public bool reverse;
    private RaycastHit hit;
    public GameObject raycastobject;
    private bool AlreadyStart;
    public int counter;

    private void Start()
    {
        this.ControlScript.enabled = true;
        this.TotalChild = this.Path.transform.childCount;
        // Start needs Path to have children and i to be a valid child index, because child i
        // becomes the first target.
        this.currentposition = this.Path.transform.GetChild(this.i);
        this.Script.target = this.currentposition;
    }

    private IEnumerator Reverse()
    {
        yield return new WaitForSeconds(8f);
        this.Script.enabled = true;
        this.ControlScript.enabled = true;
        this.TotalChild = this.Path.transform.childCount;
        // TotalChild becomes the last valid index. For example, 20 children give 19, so stepping
        // forward from i = 3 gives -2, which wraps to 14.
        this.TotalChild--;
        if (this.forward)
        {
            this.i -= 5;
            if (this.i < 0)
            {
                this.i = this.TotalChild - 5;
            }
            this.currentposition = this.Path.transform.GetChild(this.i);
        }
        // This is checked separately from forward, so if both flags are set, the two jumps apply
        // one after the other.
        if (this.reverse)
        {
            this.i += 5;
            if (this.i > this.TotalChild)
            {
                this.i = 5;
            }
            this.currentposition = this.Path.transform.GetChild(this.i);
        }
        this.AlreadyStart = false;
    }

    private void Update()
    {
        // i stays one past the current target. Within 4 units, aim at child i and advance; within 4
        // units of the last one, at i == childCount, wrap to 0.
        if ((Vector3.Distance(this.Car.transform.position, this.currentposition.position) < 4f) && (this.i < this.Path.transform.childCount))
        {
            this.currentposition = this.Path.transform.GetChild(this.i).transform;
            this.i++;
        }
        else if ((Vector3.Distance(this.Car.transform.position, this.currentposition.position) < 4f) && (this.i == this.Path.transform.childCount))
        {
            this.i = 0;
            this.currentposition = this.Path.transform.GetChild(this.i).transform;
        }
        this.Script.target = this.currentposition;
    }
}
