/*
 * Ties a set of traffic cars to this object's enabled state. On enable it records its own position
 * and rotation, moves every traffic car there and activates them; on disable it moves them back to
 * that pose and deactivates them. Its trigger deactivates objects tagged Traffic, so the next
 * reset can reuse them, and destroys those tagged Enemy.
 */
using UnityEngine;

public class scriptTrafficInstanciator : MonoSingleton<scriptTrafficInstanciator>
{
    [SerializeField]
    private bool _calculateDistance;
    [SerializeField]
    private Transform[] _lanes;
    [SerializeField]
    private Transform[] _trafficCars;
    [SerializeField]
    private float _totalTime;
    [SerializeField]
    private float _skipTime;
    [SerializeField]
    private float _totalSkipTime;
    [SerializeField]
    private Vector3 initPos;
    [SerializeField]
    private Quaternion initRot;

    // Use this for initialization
    void Awake ()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start ()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Traffic")
        {
            other.gameObject.SetActive(false);
        }
        else if (other.tag == "Enemy")
        {
            Destroy(other.gameObject);
        }
    }

    private void OnEnable()
    {
        // Captured before ResetAll so the cars are placed at the current pose, not the one left
        // from the previous enable.
        initPos = transform.position;
        initRot = transform.rotation;
        ResetAll(true);
    }

    private void OnDisable()
    {
        ResetAll(false);
    }

    public void ResetAll(bool active)
    {
        foreach (Transform traffic in _trafficCars)
        {
            traffic.position = initPos;
            traffic.rotation = initRot;
            traffic.gameObject.SetActive (active);
        }
    }

}
