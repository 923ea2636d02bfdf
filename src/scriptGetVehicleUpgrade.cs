/*
 * Applies the selected car's saved upgrades to this vehicle when it starts. Stored level counts
 * add fixed steps to the child GasMotor's power, or take some off its inertia, and fluid settings
 * nudge power up or down. The saved gear ratios are then copied into the gearbox, and a pre-race
 * purchase bonus scales the summed power by a percentage. Car data comes from
 * scriptJsonDataHandler's selected car record and the purchase flags from scriptPreRaceUpgrades,
 * so both singletons must be ready before Start runs. Last, the body material is swapped to match
 * the saved colour.
 */
using UnityEngine;


public class scriptGetVehicleUpgrade : MonoBehaviour {

	/// <summary>
	/// Assigned in the inspector and handed out only through SkidMarksProperty; nothing in this
	/// class reads it.
	/// </summary>
	[SerializeField]
	GameObject[] _skidSmoke;

	// Use this for initialization
	void Start () {

        #region Engine Properties

        // Each array element holds how many levels of one engine part are installed, and the inner
        // loop adds one step per level. For example, an array of {2, 0, 1} adds three steps, 0.045
        // in all. Each GetComponentInChildren call returns the first GasMotor under this object,
        // so all changes land on that one motor.
        for (int a = 0; a < scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineInfoArray.Length; a++)
        {
            for (int b = 0; b < scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineInfoArray[a]; b++)
            {
                this.GetComponentInChildren<GasMotor>().power += 0.015f; //+15hp

            }

        }

        #endregion
        #region DriveTrain Properties

        for (int a = 0; a < scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetDriveTrainInfoArray.Length; a++)
        {
            for (int b = 0; b < scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetDriveTrainInfoArray[a]; b++)
            {
                // Slot 3 gets a smaller power step per level than the other drivetrain slots.
                if (a != 3)
                {
                    this.GetComponentInChildren<GasMotor>().power += 0.015f; // +15hp

                }
                else
                {
                    this.GetComponentInChildren<GasMotor>().power += 0.01f; // +10hp

                    // Only the first level of slot 3 adds the two torque curve keys, so further
                    // levels raise power but don't add the keys again.
                    if(b == 0) { // for air filter

                        this.GetComponentInChildren<GasMotor>().torqueCurve.AddKey(1f, 1); // low rpm torque +10%
                        this.GetComponentInChildren<GasMotor>().torqueCurve.AddKey(6f, 1.1f); // high rpm torque +10%

                    }

                }

            }

        }

        #endregion
        #region BoltsOns Properties

        for (int a = 0; a < scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray.Length; a++)
        {
            for (int b = 0; b < scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetBoltsOnsInfoArray[a]; b++)
            {
                // Slot 4 lowers the motor's inertia by 0.06 per level instead of adding power; two
                // levels take off 0.12.
                if (a != 4)
                {
                    this.GetComponentInChildren<GasMotor>().power += 0.015f; // +15hp

                }
                else
                {
                    this.GetComponentInChildren<GasMotor>().inertia -= 0.06f;

                }

            }

        }

        #endregion
        #region Fluids

        // for sysnthetic oil
        if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetSyntheticEngineOil)
        {
            //for  Big fan
            if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle > 10)
            {
                // With synthetic oil, the toggle picks one of three results: above 10 adds 0.015,
                // above 0 up to 10 adds 0.01, and 0 or less takes 0.015 away.
                this.GetComponentInChildren<GasMotor>().power += 0.015f; // +15hp

            }

            // for small fan
            else if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle > 0 && scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle <= 10)
            {
                this.GetComponentInChildren<GasMotor>().power += 0.01f; // +10hp

            }
            else
            {
                this.GetComponentInChildren<GasMotor>().power -= 0.015f; // -15hp

            }

        }
        else
        {
            //for fan off
            if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle > 10)
            {
                // Without synthetic oil only the extremes count: above 10 still adds 0.015 and 0
                // or less still subtracts it, but a toggle above 0 up to 10 leaves power
                // unchanged.
                this.GetComponentInChildren<GasMotor>().power += 0.015f; // +15hp

            }
            else if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetEngineOilToggle <= 0)
                this.GetComponentInChildren<GasMotor>().power -= 0.015f; // -15hp

        }
        // for synthetic gear oil
        if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetSyntheticGearOil)
        {
            //for  Big fan
            if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGearOilToggle > 10)
            {
                // Gear oil follows the same thresholds as engine oil, with every step one tenth as
                // large.
                this.GetComponentInChildren<GasMotor>().power += 0.0015f; // +1.5% power

            }

            // for small fan
            else if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGearOilToggle > 0 && scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGearOilToggle <= 10)
            {
                this.GetComponentInChildren<GasMotor>().power += 0.001f; // +1.0% power

            }
            else
            {
                this.GetComponentInChildren<GasMotor>().power -= 0.0015f; // -1.5% power
            }

        }
        else
        {
            //for fan off
            if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGearOilToggle > 10)
            {
                this.GetComponentInChildren<GasMotor>().power += 0.0015f; // +1.5% power

            }
            else if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGearOilToggle <= 0)
                this.GetComponentInChildren<GasMotor>().power -= 0.0015f; // -1.5% power

        }
        // for synthetic gas
        if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetSyntheticGas)
        {
            //for  Big fan
            if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGasValue > 10)
            {
                // Gas changes power only when synthetic gas is set, using the gear oil steps;
                // without it the gas value has no effect here.
                this.GetComponentInChildren<GasMotor>().power += 0.0015f; // +1.5% power

            }

            // for small fan
            else if (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGasValue > 0 && scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetGasValue <= 10)
            {
                this.GetComponentInChildren<GasMotor>().power += 0.001f; // +1.0% power

            }
            else
            {
                this.GetComponentInChildren<GasMotor>().power -= 0.0015f; // -1.5% power
            }

        }

        #endregion

        // Gear ratios are copied before the pre-race bonus, which touches only power.
        GetVehicleRatio();

        #region Pre Race HP upgrade
        // Counts how many pre-race items are flagged as bought; only the total matters, not which
        // positions are set.
        int PRLength = scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference.GetPreRacePurchasedItems.Length;
        int totalPrebuyPowerUpagre = 0;
        for (int a = 0; a< PRLength; a++)
        {
            if(scriptPreRaceUpgrades.Instance.GetPrePurchaseRaceItemReference.GetPreRacePurchasedItems[a])
            {
                totalPrebuyPowerUpagre++;
            }
        }

        // The bonus is a percentage of the power built up so far, so it also scales the upgrade
        // and fluid changes above. With power 1.0 and two items bought, power becomes 1.0 + 10 *
        // 1.0 / 100 = 1.1. A count of 0, or more than 3, matches no case and leaves power as it
        // is.
        switch (totalPrebuyPowerUpagre)
        {
            case 1:
            {
                this.GetComponentInChildren<GasMotor>().power += (5 * this.GetComponentInChildren<GasMotor>().power) / 100;

            }
            break;
            case 2:
            {
                this.GetComponentInChildren<GasMotor>().power += (10 * this.GetComponentInChildren<GasMotor>().power) / 100;
            }
            break;
            case 3:
            {
                this.GetComponentInChildren<GasMotor>().power += (15 * this.GetComponentInChildren<GasMotor>().power) / 100;
            }
            break;
        }

        #endregion

        SetVehicleColour();
    }

    /// <summary>
    /// Copies saved ratios into the gearbox starting at gear index 2, leaving gears 0 and 1
    /// untouched. Saved ratio i goes to gear i + 2, so with seven gears the saved array must hold
    /// at least five values or the index throws.
    /// </summary>
    public void GetVehicleRatio()
    {
        float[] gearRatios = scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetChangedGearRatios;
        for (int a = 2; a < this.GetComponentInChildren<GearboxTransmission>().gears.Length; a++)
        {
            this.GetComponentInChildren<GearboxTransmission>().gears[a].ratio = gearRatios[a - 2];
        }
    }


    public GameObject[] SkidMarksProperty
    {
        get
        {
            return _skidSmoke;
        }
    }

    /// <summary>
    /// Finds the body mesh through scriptCarStartingStyle and assigns the material scriptUI holds
    /// for the saved colour.
    /// </summary>
    public void SetVehicleColour()
    {
        MeshRenderer vehicleColor = this.GetComponent<scriptCarStartingStyle>().GetCarBody.GetComponent<MeshRenderer>();
        switch (scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetCarColor)
        {
            case scriptVehicleData.CarColorEnum.Red:
                vehicleColor.material = scriptUI.Instance.GetRedMaterial;

                break;
            case scriptVehicleData.CarColorEnum.Blue:
                vehicleColor.material = scriptUI.Instance.GetBlueMaterial;

                break;
            case scriptVehicleData.CarColorEnum.White:
                vehicleColor.material = scriptUI.Instance.GetWhiteMaterial;

                break;
            case scriptVehicleData.CarColorEnum.Yellow:
                vehicleColor.material = scriptUI.Instance.GetYellowMaterial;

                break;
            case scriptVehicleData.CarColorEnum.Black:
                vehicleColor.material = scriptUI.Instance.GetBlackMaterial;

                break;
            case scriptVehicleData.CarColorEnum.Gray:
                vehicleColor.material = scriptUI.Instance.GetGrayMaterial;

                break;
            case scriptVehicleData.CarColorEnum.Orange:
                vehicleColor.material = scriptUI.Instance.GetOrangeMaterial;

                break;
            case scriptVehicleData.CarColorEnum.Pink:
                vehicleColor.material = scriptUI.Instance.GetPinkMaterial;

                break;
            // A colour with no case here keeps the body's current material.
            default:
                break;
        }
    }
}
