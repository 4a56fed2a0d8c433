/*
 * Spawns the selected car for a stage and is the hub that other scripts use to reach it. Awake
 * reads the chosen car from GameController. Start instantiates the matching prefab at this
 * object's position, points the FollowCamera at its body, hands the car to the Upgrader and starts
 * the in-game track. Input buttons call the accelerate and brake methods, and whichever of them
 * runs first also calls fuel.StartFueling.
 */
using UnityEngine;

public class Instantiator : MonoBehaviour {

    /// <summary>
    /// Prefabs are indexed by (int)Cars, so their order must match the enum. NONE has no prefab.
    /// </summary>
    [SerializeField]
    private GameObject[] cars;
    private FollowCamera camera;

    [SerializeField]
    private Upgrader upgrader;

    [SerializeField]
    private GameObject gameover;

    [SerializeField]
    private Fuel fuel;

    [SerializeField]
    private RectTransform aguja;

    private GameController.Cars selectedCar;
    private Car carComponent;

    private GameObject car;

    /// <summary>
    /// Makes sure fuel.StartFueling runs only on the first input, whichever of the four methods
    /// receives it.
    /// </summary>
    private bool firstTime = true;

	void Awake () 
    {
        selectedCar = GameController.getInstance().getCar();
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<FollowCamera>();

	}

    void Start()
    {
        // Runs in Start, so Awake has already cached selectedCar and the camera.
        car = Instantiate(cars[(int)selectedCar], transform.position, Quaternion.identity) as GameObject;
        carComponent = car.GetComponent<Car>();
        camera.SetTarget(carComponent.getBody().gameObject);
        upgrader.Initialize(carComponent);
        GameController.getInstance().Play();
    }

    /// <summary>
    /// Returns the prefab's first child, which GetDistance measures as the car's position. This
    /// depends on the child order in each prefab.
    /// </summary>
    public Transform GetCarTransform()
    {
        return car.transform.GetChild(0);
    }
	

    public void AccelerateCarUp()
    {
        if (firstTime)
        {
            fuel.StartFueling();
            firstTime = false;
        }

        carComponent.AccelerateUp(aguja);
    }

    public void AccelerateCarDown()
    {

        if (firstTime)
        {
            fuel.StartFueling();
            firstTime = false;
        }

        carComponent.AccelerateDown(aguja);
    }

    public void BreakCarUp()
    {

        if (firstTime)
        {
            fuel.StartFueling();
            firstTime = false;
        }
        carComponent.BreakUp(aguja);
    }

    public void BreakCarDown()
    {

        if (firstTime)
        {
            fuel.StartFueling();
            firstTime = false;
        }
        carComponent.BreakDown(aguja);
    }

    public Camera GetCarCamera()
    {
        return car.GetComponentInChildren<Camera>();
    }

    /// <summary>
    /// Marks the car as not alive first, then shows the game-over panel with the reason text.
    /// </summary>
    public void ActivateGameOver(string reason)
    {

        carComponent.isAlive = false;

        gameover.SetActive(true);
        gameover.GetComponent<GameOver>().setReason(reason);
    }



}
