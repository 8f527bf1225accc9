/*
 * Keeps the Animation component looping by replaying it whenever it stops; BullPreCharge runs at
 * triple speed.
 */
using UnityEngine;

public class animationhandling : MonoBehaviour
{
    private void Start()
    {
        base.animation["BullPreCharge"].speed = 3f;
    }

    private void Update()
    {
        if (!base.animation.isPlaying)
        {
            base.animation.Play();
        }
    }
}
