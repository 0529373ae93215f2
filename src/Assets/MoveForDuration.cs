/*
 * Moves the object along its local x axis, or its local y axis when isVertical is set, for
 * movementLength seconds while ramping speed up toward maxSpeed. Start and Update share a clock
 * that advances 30 units per second.
 */
using UnityEngine;

public class MoveForDuration : MonoBehaviour
{
    public float movementLength;
    public float time;
    public int direction;
    public float speed;
    public float setSpeed = 0.0f;
    public float maxSpeed;
    public bool isVertical = false;
    // Start is called before the first frame update
    void Start()
    {
        // Converts seconds into that 30-per-second scale: a movementLength of 2 becomes 60, which
        // time reaches after two seconds.
        movementLength *= 30;
    }

    // Update is called once per frame
    void Update()
    {
        if (time < movementLength)
        {
            if(isVertical)
            {
                if (speed < maxSpeed)
                {
                    // Speed gains setSpeed*30 per second and is clamped to maxSpeed on the frame
                    // after it reaches it; a direction of -1 moves the opposite way.
                    speed += setSpeed * 30 * Time.deltaTime;
                    transform.Translate(new Vector3(0, direction * speed * Time.deltaTime, 0));
                }
                else
                {
                    speed = maxSpeed;
                    transform.Translate(new Vector3(0, direction * speed * Time.deltaTime, 0));
                }
                
            }
            else
            {
                if (speed < maxSpeed)
                {
                    speed += setSpeed * 30 * Time.deltaTime;
                    transform.Translate(new Vector3(direction * speed * Time.deltaTime, 0, 0));
                }
                else
                {
                    speed = maxSpeed;
                    transform.Translate(new Vector3(direction * speed * Time.deltaTime, 0, 0));
                }
            }

        }
        time += 30 * Time.deltaTime;
    }
}
