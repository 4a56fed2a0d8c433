/*
 * Shows how far the car has advanced this run and keeps a best distance per car and stage in
 * PlayerPrefs. Start records the car's starting distance to terrainEnd. Each frame the current gap
 * is subtracted from that starting value.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetDistance : MonoBehaviour {

    private Text myText;
    [SerializeField]
    private Transform terrainEnd;

    private Instantiator mInstantiator;
    private int distance;
    private int actualDistance;
	// Use this for initialization
	void Awake () {
        myText = GetComponent<Text>();
	}

    void Start()
    {
        mInstantiator = GameObject.FindGameObjectWithTag("Instantiator").GetComponent<Instantiator>();
        distance = (int)Mathf.Floor(Vector3.Distance(mInstantiator.GetCarTransform().position, terrainEnd.position));
    }

    void Update()
    {
        // For example, a car that started 500 from the end and is now 380 away has covered 500 -
        // 380 = 120.
        actualDistance = (int)Mathf.Floor(distance - Vector3.Distance(mInstantiator.GetCarTransform().position, terrainEnd.position));

        // The key joins the car and stage enum names, for example MEGABOYMARSbestDistance. The
        // label shows the best read before this frame's save.
        int bestDistance = PlayerPrefs.GetInt(GameController.getInstance().getCar().ToString() + GameController.getInstance().getStage().ToString() + "bestDistance", 0);

        if (actualDistance > bestDistance)
        {
            PlayerPrefs.SetInt(GameController.getInstance().getCar().ToString() + GameController.getInstance().getStage().ToString() +  "bestDistance", actualDistance);
        }

        // Going back past the start makes the value negative. It is clamped only after the best
        // check.
        if (actualDistance < 0)
        {
            actualDistance = 0;
        }

        myText.text = actualDistance.ToString() + " mts [best: " + bestDistance.ToString() + "]";
    }

    public int getActualDistance()
    {
        return actualDistance;
    }
}
