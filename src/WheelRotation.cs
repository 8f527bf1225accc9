/*
 * Spins its object 5 degrees about local X every frame, regardless of frame time.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        base.transform.Rotate(Vector3.right * 5f);
    }
}
