// Stand-in for the vehicle physics package the cars are built with: plain components that hold
// what the game's scripts set and read. Nothing here moves a car.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
    public float accelInput, brakeInput, ebrakeInput, steerInput;
    public float velMag;

    public void SetAccel(float value) { accelInput = value; }
    public void SetBrake(float value) { brakeInput = value; }
    public void SetEbrake(float value) { ebrakeInput = value; }
    public void SetSteer(float value) { steerInput = value; }
}

/// <summary>A link of the drive chain; the part on its object (transmission, suspension) takes the drive.</summary>
public class DriveForce : MonoBehaviour { }

public class GasMotor : MonoBehaviour
{
    public float power = 1f, inertia = 0.1f;
    public AnimationCurve torqueCurve;
    public DriveForce[] outputDrives;
    public float boostBurnRate, _boostPower;
    public AudioSource snd;
    public float targetPitch, minPitch, maxPitch = 1f;
    float _topSpeed;

    public float GetSetTopSpeed { get { return _topSpeed; } set { _topSpeed = value; } }
}

public class Transmission : MonoBehaviour
{
    public DriveForce[] outputDrives;
}

[System.Serializable]
public class Gear
{
    public float ratio;
}

public class GearboxTransmission : Transmission
{
    public Gear[] gears;
    public int currentGear, startGear;
    public bool automatic;
}

public class ContinuousTransmission : Transmission
{
    public float maxRatio;
}

public class Suspension : MonoBehaviour
{
    public Wheel wheel;
}

public class Wheel : MonoBehaviour
{
    public float tireRadius;
}

public class CameraControl : MonoBehaviour
{
    public Transform target;
    public float height, distance;
}

public class MobileInput : MonoBehaviour
{
    public float accel, ebrake;

    public void SetAccel(float value) { accel = value; }
    public void SetEbrake(float value) { ebrake = value; }
}

public class FollowAI : MonoBehaviour { }
public class MobileInputGet : MonoBehaviour { }
public class BasicInput : MonoBehaviour { }
public class VehicleDebug : MonoBehaviour { }
