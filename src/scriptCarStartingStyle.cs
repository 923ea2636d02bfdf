/*
 * Moves a car to the race start line and hands it over to race control. At Start, if the scene
 * controller reports a car instance, the car gets a 0.2 acceleration input and a starting
 * position: the first for the "Player" tag, the second otherwise. Each physics step it checks the
 * distance to the start line. Once inside `distance` it applies the e-brake and runs
 * ResetSettings. After one second that enables the track camera's control and, for the player
 * only, sets first gear, the automatic flag from saved car data, and the start signal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scriptCarStartingStyle : MonoBehaviour {

    /// <summary>
    /// Gates the start-line check; cleared on arrival so braking and the coroutine run once.
    /// </summary>
    [SerializeField]
    private bool canMove = false;

    [SerializeField]
    private Transform _startingPosition;

    /// <summary>
    /// Arrival radius in world units around the start line's transform position.
    /// </summary>
    [SerializeField]
    private float distance;

    [SerializeField]
    private GameObject _carBody;

    [SerializeField]
    private Transform _drivingCamerView, _steeringWheel;

    private void Start()
    {
        if (scriptSceneControl.Instance.GetInstanceCar != null)
        {
            canMove = true;
            GetComponent<VehicleParent>().SetAccel(0.2f);

            if (tag == "Player")
            {
                _startingPosition = scriptTrackInfo.Instance.GetFirstStartingPosition;
            }

            else
            {
                _startingPosition = scriptTrackInfo.Instance.GetSecondStartingPosition;
            }
        }

        else
        {
            canMove = false;
        }
    }

    public GameObject GetCarBody
    {
        get { return _carBody; }
    }

    private void FixedUpdate()
    {
        if (canMove && Vector3.Distance(transform.position, scriptUI.Instance.GetRaceStartLine.position) < distance)
        {
            GetComponent<VehicleParent>().SetEbrake(1);
            canMove = false;
            StartCoroutine(ResetSettings());
        }
    }

    public Transform GetSetStartingPosition
    {
        get { return _startingPosition; }
        set { _startingPosition = value; }
    }

    IEnumerator ResetSettings()
    {
        // Waits one second after braking before the handover.
        yield return new WaitForSeconds(1);

        scriptUI.Instance.GetTrackCamera.GetComponent<CameraControl>().enabled = true;

        if(tag == "Player")
        {
            GetComponentInChildren<GearboxTransmission>().currentGear = 1;
            GetComponentInChildren<GearboxTransmission>().automatic = scriptJsonDataHandler.Instance.GetSetSelctedCarUpgradedInfo.ReturnVehicleClassReferece.GetSetIsCarAutomatic;
            // Runs on the scene controller, so the coroutine belongs to that object rather than
            // this component.
            scriptSceneControl.Instance.StartCoroutine(scriptSceneControl.Instance.ShowStartSignal());
        }
    }

    public Transform GetSetDriveCameraView
    {
        get { return _drivingCamerView; }
    }

    public Transform GetSteeringWheel
    {
        get { return _steeringWheel; }
    }
}
