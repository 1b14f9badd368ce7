using UnityEngine;

public class wheelrotate : MonoBehaviour
{
    public Transform wheel1;
    public Transform wheel2;
    public WheelCollider wh1;
    public WheelCollider wh2;

    void Start()
    {
    }

    private void Update()
    {
        // Turns about local X each frame: 100 rpm at 0.02 s gives 12 degrees.
        wheel1.Rotate(wh1.rpm * 6f *Time.deltaTime, 0f, 0f);
            wheel2.Rotate(wh2.rpm * 6f *Time.deltaTime, 0f, 0f);
        
    }
}
