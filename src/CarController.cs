using UnityEngine;

/// <summary>
/// Drives the car through four wheel colliders, from button callbacks for touch screens and from
/// keyboard polling in Update.
/// </summary>
public class CarController : MonoBehaviour
{
    public WheelCollider FL;
    public WheelCollider FR;
    public WheelCollider BL;
    public WheelCollider BR;
    public Transform Center;
    public float MaxTorque;

    public GameObject FrontRightTire;
    public GameObject FrontLeftTire;
    public GameObject BackRightTire; 
    public GameObject BackLeftTire;
    public int TireRotation;
    public float LeftSteeringSpeed;
    public float RightSteeringSpeed;
    public float ForwardAccelarationSpeed;
    public float BackwardAccelarationSpeed;
    public float BrakeValue;
    
    
    
    void Start()
    {   
        // Moves the rigidbody's center of mass to the Center transform's local position; Center
        // must be a child placed in the car's local space or the offset is wrong.
        GetComponent<Rigidbody>().centerOfMass = Center.localPosition;
    }

    //-----------Step3: The Code That is Fired When User Clicks On the buttons(used in android)
    //1 : Steering Functions
    public void OnLeftArrowDown()
    {
        // Only the front colliders steer; the value is used directly as an angle in degrees, so
        // LeftSteeringSpeed is expected to be negative for a left turn.
        FL.steerAngle = LeftSteeringSpeed;
        FR.steerAngle = LeftSteeringSpeed;
        
    }
    
    public void OnLeftUp()
    {
        // Releasing either arrow recenters the wheels, even if the other arrow is still held.
        FL.steerAngle = 0;
        FR.steerAngle = 0;
        
    }
    
    public void OnRightArrowDown()
    {
        FL.steerAngle = RightSteeringSpeed;
        FR.steerAngle = RightSteeringSpeed;
        
    }
    
    public void OnRightUp()
    {
        FL.steerAngle = 0;
        FR.steerAngle = 0;
        
    }
    
    //2 : Acceleration and Braking
    public void OnAccelaratorDown()
    {
        // Only the rear wheels get motor torque, so the car is rear-wheel drive.
        BL.motorTorque = ForwardAccelarationSpeed;
        BR.motorTorque = ForwardAccelarationSpeed;
    }
    
    public void OnAccelaratorUp()
    {
        BL.motorTorque = 0;
        BR.motorTorque = 0;
    }
     
    
    public void OnBrakeDown()
    {
        // Braking from the on-screen button acts on the rear wheels, while the S key brakes the
        // front wheels.
        BL.brakeTorque = BrakeValue;
        BR.brakeTorque = BrakeValue;
    }
    
    public void OnBrakeUp()
    {
        BL.brakeTorque = 0;
        BR.brakeTorque = 0;
    }
    
    //-------------------------------------------------
    
     
    void Update()
    {
       //-----Step2: Left Right Forward Backward and Different Car Movement Code of PC Keyboard-----------
       if (Input.GetKeyDown(KeyCode.W))
       {
            // Clears any brake torque first so acceleration is not held back by a brake left on
            // from the brake button or the S key.
            BL.brakeTorque = 0;
            BR.brakeTorque = 0;
            FL.brakeTorque = 0;
            FR.brakeTorque = 0;
            
            BL.motorTorque = ForwardAccelarationSpeed;
            BR.motorTorque = ForwardAccelarationSpeed;
       }
       
       if (Input.GetKeyUp(KeyCode.W))
       {
            BL.motorTorque = 0;
            BR.motorTorque = 0;
       }
       
        // The front brake stays applied until W releases it.
        if (Input.GetKeyDown(KeyCode.S))
        {
             FL.brakeTorque = BrakeValue;
             FR.brakeTorque = BrakeValue;
        }
       
        // GetKeyDown and GetKeyUp are true for a single rendered frame, so they are read in Update,
        // not in FixedUpdate, where a press could be missed or seen twice.
        if (Input.GetKeyDown(KeyCode.A))
        {
            FL.steerAngle = LeftSteeringSpeed;
            FR.steerAngle = LeftSteeringSpeed;
        }
        
        if (Input.GetKeyUp(KeyCode.A))
        {
            FL.steerAngle = 0;
            FR.steerAngle = 0;
        }
        
        
        if (Input.GetKeyDown(KeyCode.D))
        {
            FL.steerAngle = RightSteeringSpeed;
            FR.steerAngle = RightSteeringSpeed;
        }
        
        if (Input.GetKeyUp(KeyCode.D))
        {
            FL.steerAngle = 0;
            FR.steerAngle = 0;
        }
    }
     
    void FixedUpdate()
    {
        //---------Code Related To Car Tires-------------------
                             //---Direction and Movement of Car tires-------
        if (Input.GetKey(KeyCode.RightArrow))
        {
            // Sets a world rotation, not a local one, so the visible tire angle ignores the car's
            // heading; the 30 degrees is independent of the steering values.
            FrontRightTire.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
            FrontLeftTire.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
        }
        
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            FrontRightTire.transform.rotation = Quaternion.Euler(new Vector3(0, -30, 0));
            FrontLeftTire.transform.rotation = Quaternion.Euler(new Vector3(0, -30, 0));
        }
        
        else
        {
            FrontRightTire.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            FrontLeftTire.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
       
                            //---Rotation Movement Of All Car Tires-------
        if (Input.GetKey(KeyCode.UpArrow))
        {
            FrontRightTire.transform.Rotate(new Vector3(TireRotation, 0, 0));
            FrontLeftTire.transform.Rotate(new Vector3(TireRotation, 0, 0));
            BackRightTire.transform.Rotate(new Vector3(TireRotation, 0, 0));
            BackLeftTire.transform.Rotate(new Vector3(TireRotation, 0, 0));
        }
        
        else
        {
            FrontRightTire.transform.Rotate(new Vector3(0, 0, 0));
            FrontLeftTire.transform.Rotate(new Vector3(0, 0, 0));
            BackRightTire.transform.Rotate(new Vector3(0, 0, 0));
            BackLeftTire.transform.Rotate(new Vector3(0, 0, 0));
        }
       
        //---------Code Related To Car Tires Ended-------------------
        //-----Step2: Left Right Forward Backward and Different Car Movement Code of PC Keyboard Ends------------
       
        
       //-----Step 1: Left Right An Acceleration Code of Android Devices------------------------------
		if (Input.touchCount > 0)
		{   
		    // Touches are read but not acted on; on-screen driving goes through the button
		    // callbacks above.
		    int TotalNumberOfFingers= Input.touchCount;
		    
		    for (int i = 0; i < TotalNumberOfFingers; i++)
		    {
		        
		        Touch touch = Input.GetTouch(i);
		    }
		}
        
        //-----Step 1: Left Right An Acceleration Code of Android Devices Ends------------------------------
        
    }
}
