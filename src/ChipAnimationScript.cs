/*
 * Moves a chip from a source to a destination in half a second and then destroys it.
 */
using UnityEngine;

public class ChipAnimationScript : MonoBehaviour {

    Vector3 src, dest;
    bool destroy;
    /// <summary>
    /// A value of 1 means idle; ResetChip sets it to 0 to start a move.
    /// </summary>
    float lerpMoving = 1f;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        if(lerpMoving > 0.5f && destroy)
        {
            Destroy(gameObject);
        }
    }

    void LateUpdate()
    {
        if (lerpMoving < 1)
        {
            lerpMoving += Time.deltaTime;
            // The position is recomputed from src each frame and reaches dest when lerpMoving hits
            // 0.5. Example: with a distance of 10, after 0.25 s the chip is 10 * 2 * 0.25 = 5
            // units along.
            transform.position = Vector3.MoveTowards(src, dest, Vector3.Distance(src, dest) * 2 * lerpMoving);
        }
    }

    public void playChipAnimation(Vector3 _src, Vector3 _dest)
    {
        ResetChip(_src, _dest);
    }

    public void ResetChip(Vector3 _src, Vector3 _dest)
    {
        lerpMoving = 0;
        destroy = true;
        src = _src;
        dest = _dest;
    }
}
