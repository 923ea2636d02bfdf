using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// (class) script adj transmission
/// 
/// Description:
///     This class, script adj transmission, handles the UI and related functionally of the adjust transmission 
/// </summary>
public class scriptAdjTransmission : MonoSingleton<scriptAdjTransmission>
{
    // serialize the gear ratio into the inspector
    [SerializeField]
    private float[] tempGear;

    // this is the instantiated car
    [SerializeField]
    private GameObject instanceCar;

    // awake this instance
    private void Awake()
    {
        // Awake runs before OnEnable on the same object, so the singleton is registered before the
        // car is spawned and before any UI callback can reach it.
        Instance = this;
    }

    /// <summary>
    /// Each enable spawns a fresh copy of the selected car from Resources/Vehicles at (-2000, 200,
    /// 0). The prefab name must match the selected car's name. The body is made kinematic so
    /// physics never moves it while its drivetrain is read. The speed text first shows the stored
    /// top speed, before any recalculation.
    /// </summary>
    private void OnEnable()
    {
        // instantiate selected car
        instanceCar =   Instantiate(Resources.Load("Vehicles/" + scriptJsonDataHandler.Instance.GetSetSelctedCar.name), new Vector3(-2000, 200, 0), Quaternion.identity) as GameObject;

        // make the rigidbody kinematic
        instanceCar.GetComponent<Rigidbody>().isKinematic = true;

        // update the top # mph
        scriptUI.Instance.GetSpeedoText.text = instanceCar.GetComponentInChildren<GasMotor>().GetSetTopSpeed + " mph";
    }

    /// <summary>
    /// The copy is destroyed on every disable, so enabling again never leaves two cars. The gear
    /// methods below read instanceCar and so expect the panel to be enabled.
    /// </summary>
    private void OnDisable()
    {
        Destroy(instanceCar);
    }


    /// <summary>
    /// * Called from scriptCarUIMenu
    /// 
    /// Description:
    ///     This function sets the UI for the gear ratio panel in the adjust transmission UI
    /// </summary>
    public void SetGearRatioPanel()
    {
        // The loop runs over the ratio array, so the UI needs at least as many scroll bars and
        // ratio texts as there are ratios.
        tempGear = scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetChangedGearRatios;

        // put the gear ratios into their respective scroll bars, text boxes and the gear box transmission
        for (int i = 0; i < tempGear.Length; ++i)
        {
            instanceCar.GetComponentInChildren<GearboxTransmission>().gears[i + 2].ratio = tempGear[i];
            scriptUI.Instance.GerGearScrollBars[i].GetComponent<Scrollbar>().interactable = true;

            // A scroll bar value runs from 0 to 1, so dividing by 10 maps ratios 0 to 10 onto it.
            // For example, ratio 3.5 becomes 0.35. A ratio above 10 cannot be shown.
            scriptUI.Instance.GerGearScrollBars[i].GetComponent<Scrollbar>().value = (tempGear[i] / 10);
            scriptUI.Instance.GetAdjTransmissionRatioTexts[i].GetComponent<Text>().text = tempGear[i].ToString();
        }

        // Recompute the speed so the label matches the ratios just loaded.
        GetTopSpeed();
    }


    /// <summary>
    /// * Called from the unity event system
    /// 
    /// Description
    ///     This function called from the callback in the event system, it sets the gear ratios back to their initial value before adjust transmission UI
    /// </summary>
    public void ResetValues()
    {
        // The gearbox ratio is read back from the scroll bar, so a reset gets the same one-decimal
        // rounding as a slider edit. For example, 3.47 becomes 0.347, then 34.7, rounds to 35 and
        // gives 3.5. UI gear i drives gearbox gear i + 2; the first two gearbox entries are never
        // touched here.
        tempGear = scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetInitGearRatios;

        // put the gear ratios back into their respective scroll bars, text boxes and the gear box transmission
        for (int i = 0; i < tempGear.Length; ++i)
        {
            // scroll bar
            scriptUI.Instance.GerGearScrollBars[i].GetComponent<Scrollbar>().value = (tempGear[i] / 10);

            // text
            scriptUI.Instance.GetAdjTransmissionRatioTexts[i].GetComponent<Text>().text = tempGear[i].ToString();

            // gear box transmission
            instanceCar.GetComponentInChildren<GearboxTransmission>().gears[i + 2].ratio = Mathf.Round(scriptUI.Instance.GerGearScrollBars[i].GetComponent<Scrollbar>().value * 100.0f) / 10.0f;
        }

        // set the current gear ratios to a copy of their initial value, so later slider moves leave the initial ratios alone
        scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetChangedGearRatios = (float[])scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetInitGearRatios.Clone();

        // update the json values
        scriptJsonDataHandler.Instance.JsonUpdateCarData();

        // Runs after the reset ratios are written to the gearbox, so the speed reflects them.
        GetTopSpeed();
    }


    /// <summary>
    /// * Called from the Unity Event System
    /// 
    /// Description:
    ///     This function, GearRatioUIUpdate, called from the unity event system, passes the gear number and updates the UI accordingly
    /// </summary>
    /// <param name="gearNumber">The gear number that was adjusted</param>
    public void GearRatioUIUpdate(int gearNumber)
    {
        // set the text of the gear adj transmission 
        scriptUI.Instance.GetAdjTransmissionRatioTexts[gearNumber].GetComponent<Text>().text = (Mathf.Round(scriptUI.Instance.GerGearScrollBars[gearNumber].GetComponent<Scrollbar>().value * 100.0f) / 10.0f).ToString();

        // Slider value times 100, rounded, over 10 gives one-decimal steps from 0 to 10. For
        // example, 0.347 gives 34.7, which rounds to 35 and gives 3.5. UI index plus 2 selects the
        // gearbox gear.
        instanceCar.GetComponentInChildren<GearboxTransmission>().gears[gearNumber + 2].ratio = Mathf.Round(scriptUI.Instance.GerGearScrollBars[gearNumber].GetComponent<Scrollbar>().value * 100.0f) / 10.0f;
        // The stored ratio takes the rounded gearbox value, so text, gearbox and saved data agree.
        // Nothing is written to json here.
        scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetChangedGearRatios[gearNumber] = instanceCar.GetComponentInChildren<GearboxTransmission>().gears[gearNumber + 2].ratio;

        // Speed is recomputed on every slider move.
        GetTopSpeed();
    }


    /// <summary>
    /// * Called from the unit event system on the close button
    /// 
    /// Description:
    ///     This function, only called when adjust transmission UI is closed, prevents from updating gear ratios too many times
    /// </summary>
    public void SaveGearRatioInJson()
    {
        // Writing json only on close avoids a save per slider move. Edits made while the panel is
        // open live only in memory until then.
        scriptJsonDataHandler.Instance.JsonUpdateCarData();
    }




    /// <summary>
    /// * Calls this method
    ///         GasMotor.torqueCurve
    ///         GasMotor.outputDrives
    ///         Transmission.gears
    ///         Transmission.maxRatio
    ///         Transmission.outputDrives
    ///         Suspension.wheel.tireRadius
    /// 
    /// Description:
    ///     Ported code, this function gets the top speed of the current custom car
    /// </summary>
    private void GetTopSpeed()
    {
        // The result is in metres per second and is later multiplied by 2.23694 for mph. -1 marks
        // a chain that could not be followed, which shows as about -2.24.
        float topMetersPerSec = 0;
        GasMotor motor = instanceCar.GetComponentInChildren<GasMotor>();
        DriveForce driveForce;
        Transmission tempTransmission;
        GearboxTransmission tempGB;
        ContinuousTransmission tempCT;
        Suspension tempS;
        bool foundDip = false;
        string lastTransform = string.Empty;

        // A null or empty outputDrives skips the walk and leaves -1.
        if (motor.outputDrives != null)
        {
            if (motor.outputDrives.Length > 0)
            {
                // gearbox ratio is one-to-one, so eg gear 4 means second gear transmission ratio is multiplied by 1, gear 5 means 2, and so on
                topMetersPerSec = motor.torqueCurve.keys[motor.torqueCurve.length - 1].time * 1000; // initial motor speed (in rads per sec)
                // Only the first output drive is followed at each step, so other branches never
                // count.
                driveForce = motor.outputDrives[0];

                // The loop stops only at a suspension or a dead end, so the chain must reach one.
                while (!foundDip)
                {
                    if (driveForce)
                    {
                        if (driveForce.GetComponent<Transmission>())
                        {
                            // check if it's a manual transmission
                            tempTransmission = driveForce.GetComponent<Transmission>();
                            if (tempTransmission is GearboxTransmission)
                            {
                                tempGB = (GearboxTransmission)tempTransmission;
                                // A manual gearbox divides by the last gear's ratio, so the top
                                // gear must be last in the array.
                                topMetersPerSec /= tempGB.gears[tempGB.gears.Length - 1].ratio;
                            }
                            // check if it's an automatic transmission
                            else if (tempTransmission is ContinuousTransmission)
                            {
                                tempCT = (ContinuousTransmission)tempTransmission;
                                // A continuous transmission divides by its maxRatio.
                                topMetersPerSec /= tempCT.maxRatio;
                            }

                            // A transmission with no outputs ends the walk with -1.
                            if (tempTransmission.outputDrives.Length > 0)
                            {
                                driveForce = tempTransmission.outputDrives[0];
                            }
                            else
                            {
                                // dip in chain
                                topMetersPerSec = -1;
                                foundDip = true;
                                lastTransform = tempTransmission.transform.name;
                            }
                        }
                        else if (driveForce.GetComponent<Suspension>())
                        {
                            tempS = driveForce.GetComponent<Suspension>();
                            if (tempS.wheel)
                            {
                                // Example: a motor speed of 7000 over 50000·2π/1000 (about 314.16)
                                // gives 22.28. Times the tire circumference 2π·0.3 (1.885) that is
                                // 42.0, or about 94 mph.
                                topMetersPerSec /= (50000 * 2 * Mathf.PI / 1000);
                                topMetersPerSec *= (tempS.wheel.tireRadius * 2 * Mathf.PI);
                            }
                            else
                            {
                                // dip in chain
                                topMetersPerSec = -1;
                            }
                            // The walk ends at the first suspension, whether or not it has a
                            // wheel.
                            foundDip = true;
                            lastTransform = tempS.transform.name;
                        }
                        else
                        {
                            // dip in chain
                            topMetersPerSec = -1;
                            foundDip = true;
                            lastTransform = motor.transform.name;
                        }
                    }
                    else
                    {
                        // dip in chain
                        topMetersPerSec = -1;
                        foundDip = true;
                        lastTransform = motor.transform.name;
                    }
                }
            }
            else
            {
                topMetersPerSec = -1;
                lastTransform = motor.transform.name;
            }
        }
        else
        {
            topMetersPerSec = -1;
            lastTransform = motor.transform.name;
        }

        // set the current top speed from the car
        instanceCar.GetComponentInChildren<GasMotor>().GetSetTopSpeed = topMetersPerSec * 2.23694f;

        // update the top speed in the UI
        scriptUI.Instance.GetAdjTransmissionSpeedText.text = (Mathf.Round(instanceCar.GetComponentInChildren<GasMotor>().GetSetTopSpeed *100.0f) / 100.0f).ToString();
    }


    // Getters and Setters

    public float[] GetGearRatioArray
    {
        // Returns the array last loaded by SetGearRatioPanel or ResetValues.
        get { return tempGear; }
    }
}
