/*
 * Moves platform toward each Transform in points in turn, at speed units per second, and returns
 * to the first after the last.
 */
using UnityEngine;

public class movingPlat : MonoBehaviour
{
    public GameObject platform;
    public float speed;
    private Transform currentPoint;
    public Transform[] points;
    private int pointSelection;
    // Start is called before the first frame update
    void Start()
    {
        // pointSelection starts at 0, so points needs at least one entry.
        currentPoint = points[pointSelection];
    }

    // Update is called once per frame
    void Update()
    {
        platform.transform.position = Vector3.MoveTowards(platform.transform.position, currentPoint.position, Time.deltaTime * speed);
        // MoveTowards lands exactly on the target once it is within one step, so this test does
        // pass. With three points the order is 0, 1, 2, 0.
        if (platform.transform.position == currentPoint.position)
        {
            pointSelection++;
            if(pointSelection == points.Length)
            {
                pointSelection = 0;
            }
            currentPoint = points[pointSelection];
        }
    }
}
