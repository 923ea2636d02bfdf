/*
 * Turns a tachometer needle and, while revving in low gears, the engine sound pitch. In gear 1 or
 * below, or gear 2 or below with an automatic box, the rev state in instance moves tParm toward 1
 * or toward 0. That value maps to a needle angle from 0 to 130 degrees and a pitch from 0.5 to
 * 1.5. In higher gears, with MobileInputGet enabled on the scene car, the needle follows the
 * engine's target pitch instead.
 */
using UnityEngine;


public class scriptSpeedoMeter : MonoSingleton<scriptSpeedoMeter>
{
    public float tParm;
    private Vector2 v;
    [SerializeField]
    private GasMotor _engine;
    private float _needleAngle;
    private Quaternion init;
    /// <summary>
    /// tParm moves by speed per second, so a full sweep from 0 to 1 takes half a second.
    /// </summary>
    private float speed = 2f;
    public bool revEngine;
    public RevEngineEnum instance;
    public enum RevEngineEnum { none, high, low};

     void Awake()
    {
        revEngine = false;
        Instance = this;

    }

    // Use this for initialization
    void Start ()
    {
        instance = RevEngineEnum.none;
        v = new Vector2(GetComponent<UnityEngine.UI.Image>().minWidth - 128, GetComponent<UnityEngine.UI.Image>().minHeight - 35.5f);
        init = transform.rotation;
    }

    private void FixedUpdate()
    {
        // Nothing moves until the gearbox reference is set.
        if (scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance == null)
            return;

        if ((scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.currentGear <= 1 && instance == RevEngineEnum.high) || (scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.currentGear <= 2 && (instance == RevEngineEnum.high && scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.automatic)))
        {
            tParm += Time.deltaTime * speed;
            if (tParm > 1)
                tParm = 1;

            // For example, tParm 0.5 gives a 65 degree needle and a pitch of 1.0.
            var angle = Mathf.Lerp(0, 130, tParm);
            _needleAngle = angle;
            // The needle angle is passed straight to Euler as degrees, 0 to -130.
            transform.rotation = Quaternion.Euler(0, 0, -angle);
            scriptCarSpeedAndGear.Instance.GetSetVehicleParentInstance.GetComponentInChildren<GasMotor>().snd.pitch = Mathf.Lerp(0.5f, 1.5f, tParm);
        }
        else if ((scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.currentGear <= 1 && instance == RevEngineEnum.low) || (scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.currentGear <= 2 && (instance == RevEngineEnum.low && scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.automatic)))
        {
            tParm -= Time.deltaTime * speed;
            if (tParm < 0)
                tParm = 0;

            var angle = Mathf.Lerp(0, 130, tParm);
            _needleAngle = angle;
            transform.rotation = Quaternion.Euler(0, 0, -angle);
            scriptCarSpeedAndGear.Instance.GetSetVehicleParentInstance.GetComponentInChildren<GasMotor>().snd.pitch = Mathf.Lerp(0.5f, 1.5f, tParm);
        }

        // With an automatic box in gear 2, this runs after the rev block in the same step, so its
        // angle is the one that stays.
        if (scriptCarSpeedAndGear.Instance.GetSetGearBoxTransmissionInstance.currentGear > 1 && scriptSceneControl.Instance.GetInstanceCar.GetComponent<MobileInputGet>().enabled)
        {
            // The needle reads zero at minPitch and full scale at maxPitch.
            float rpm = (_engine.targetPitch - _engine.minPitch) / (_engine.maxPitch - _engine.minPitch);
            // With minPitch 0.5, maxPitch 1.5 and targetPitch 1.0, rpm is 0.5 and the needle sits
            // at 65 degrees; Mathf.Lerp clamps values outside 0 to 1.
            var angle = Mathf.Lerp(0, 130, rpm);
            _needleAngle = angle;

            transform.rotation = Quaternion.Euler(0, 0, -angle);
        }
    }

    public GasMotor GetSetMotor
    {
        get
        {
            return _engine;
        }
        set
        {
            _engine = value;
        }
    }

    public float NeedleAngle
    {
        get
        {
            return _needleAngle;
        }
    }

}
