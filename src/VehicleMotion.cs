/*
 * Drives a four-wheeled vehicle with WheelColliders. Start moves the centre of mass to the
 * CentreOfMass object and launches the body at 100 km/h. FixedUpdate estimates speed from the
 * rear-left wheel and applies rear-wheel torque up to TopSpeed. It steers the front wheels by
 * device tilt, with less steering at higher speed, then keeps the body from rising or tipping.
 * Update spins and turns the visual wheel transforms to match the colliders.
 */
using UnityEngine;

public class VehicleMotion : MonoBehaviour {

    public WheelCollider WheelFL;
    public WheelCollider WheelFR;
    public WheelCollider WheelRL;
    public WheelCollider WheelRR;
    public Transform WheelTransFL;
    public Transform WheelTransFR;
    public Transform WheelTransRL;
    public Transform WheelTransRR;
    public GameObject CentreOfMass;
    private float steerFactor;
    /// <summary>
    /// At 50 m/s or more the steering reaches its minimum angle.
    /// </summary>
    private float lowestSteerAtSpeed = 50.0f;
    private float lowSpeedSteerAngle =  5.0f;
    private float highSpeedSteerAngle = 1.0f;

    private float currentSpeed = 100.0f;
    private float TopSpeed = 150.0f;

    // Use this for initialization
    void Start()
    {
        rigidbody.centerOfMass = CentreOfMass.transform.localPosition;
        // currentSpeed is in km/h; dividing by 3.6 gives m/s for the rigidbody, about 27.8 here.
        rigidbody.velocity = Vector3.forward * (currentSpeed / 3.6f);
    }

    // Update is called once per frame
    void Update()
    {
        WheelTransformMotion();
    }
    void FixedUpdate() {

        CarControl();
        ResetPosition();

    }

    void CarControl() {

        // Circumference 2πr (m) times rpm times 60 over 1000 gives km/h. For r = 0.5 and rpm =
        // 500: 3.1416 × 500 × 60 / 1000 = 94.2, rounded to 94.
        currentSpeed = 2.0f * Mathf.PI * WheelRL.radius * WheelRL.rpm * 60 / 1000;
        currentSpeed = Mathf.Round(currentSpeed);
        // Full torque of 500 at or below 150 km/h; above that the wheels coast.
        if (currentSpeed <= TopSpeed)
        {
            WheelRR.motorTorque = 500.0f;
            WheelRL.motorTorque = 500.0f;
        }
        else
        {
            WheelRR.motorTorque = 0.0f;
            WheelRL.motorTorque = 0.0f;
        }

        steerFactor = rigidbody.velocity.magnitude / lowestSteerAtSpeed;
        // Lerp clamps the factor to 0..1. At 25 m/s the factor is 0.5, giving 3°; at 50 m/s or
        // faster it gives 1°.
        float steerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, steerFactor);
        // Tilt x is scaled by 2. A 3° base with tilt 0.5 yields 3°, and negative tilt steers the
        // other way.
        steerAngle *= (Input.acceleration.x ) * 2.0f;
        WheelFL.steerAngle = steerAngle;
        WheelFR.steerAngle = steerAngle;
        
    }

    void WheelTransformMotion() {
        // rpm / 60 × 360 is degrees per second, and times deltaTime it becomes degrees this frame.
        // For example, 600 rpm gives 3600°/s.
        WheelTransFL.transform.Rotate(new Vector3(WheelFL.rpm / 60 * 360 * Time.deltaTime, 0, 0));
        WheelTransFR.transform.Rotate(new Vector3(WheelFR.rpm / 60 * 360 * Time.deltaTime, 0, 0));
        WheelTransRL.transform.Rotate(new Vector3(WheelRL.rpm / 60 * 360 * Time.deltaTime, 0, 0));
        WheelTransRR.transform.Rotate(new Vector3(WheelRR.rpm / 60 * 360 * Time.deltaTime, 0, 0));


        // Only the front wheels turn visually. Yaw becomes the collider steer angle minus the
        // current z, while the spin on x is kept.
        WheelTransFL.localEulerAngles = new Vector3(WheelTransFL.localEulerAngles.x,
                                   WheelFL.steerAngle - WheelTransFL.localEulerAngles.z,
                                   WheelTransFL.localEulerAngles.z);
        WheelTransFR.localEulerAngles = new Vector3(WheelTransFR.localEulerAngles.x,
                                   WheelFR.steerAngle - WheelTransFR.localEulerAngles.z,
                                   WheelTransFR.localEulerAngles.z);
        
    }

    /// <summary>
    /// Clamps x to the range -1.5..1.5 and levels the body whenever it hits either bound.
    /// </summary>
    void PositionRestriction() {

        if (rigidbody.position.x < -1.5f)
        {
            rigidbody.position = new Vector3(-1.5f, rigidbody.position.y, rigidbody.position.z);
            transform.rotation = Quaternion.identity;
        }
        else if (rigidbody.position.x > 1.5)
        {
            rigidbody.position = new Vector3(1.5f, rigidbody.position.y, rigidbody.position.z);
            transform.rotation = Quaternion.identity;
        }
    }

    void ResetPosition(){
        // Below 5 m/s forward the body is levelled every physics step.
        if (rigidbody.velocity.z < 5.0f)
        {
            transform.rotation = Quaternion.identity;

        }
        // Height is capped at -2. Any position above it is pulled back down and levelled.
        if (rigidbody.position.y > -2.0f)
        {
            rigidbody.position = new Vector3(rigidbody.position.x, -2.0f, rigidbody.position.z);
            transform.rotation = Quaternion.identity;
            
        }

    }
}
