/*
 * Applies the player's bought upgrade levels to a car's physics when the car is set up. Initialize
 * stores the car, reads the selected car type from the game controller, then runs the engine,
 * suspension, tires and 4WD steps in that order. The engine, suspension and tire steps each read
 * one upgrade level from the controller, pick a multiplier for the selected car, and map the level
 * through a fixed table of values for levels 1 to 8. Engine and suspension results go to the Car,
 * while tire friction is written into the serialized physics material.
 */
using UnityEngine;

public class Upgrader : MonoBehaviour {

    [SerializeField]
    PhysicsMaterial2D frictionMaterial;

    /// <summary>
    /// The selected car type as reported by the controller; it picks the multipliers, separately
    /// from the Car object passed to Initialize.
    /// </summary>
    GameController.Cars me;
	Car car;

    /// <summary>
    /// car and me are assigned first because every set method reads them.
    /// </summary>
    public void Initialize(Car car)
    {
        this.car = car;
        this.me = GameController.getInstance().getCar();

        this.setEngineUpgrade();
        this.setSuspensionUpgrade();
        this.setTiresUpgrade();
        this.set4WDUpgrade();
    }



    void setEngineUpgrade()
    {
        int u = GameController.getInstance().getLevelOf(GameController.Upgrades.ENGINE);
        float carmul = 1;

        // A car type not listed here keeps a multiplier of 1.
        switch (this.me)
        {
            case GameController.Cars.DOCEMMET:
                carmul = 1.1f;
                break;
            case GameController.Cars.MADMARS:
                carmul = 1.22f;
                break;
            case GameController.Cars.DINOMAX:
                carmul = 1.34f;
                break;
            case GameController.Cars.CHUCKRANGER:
                carmul = 1.42f;
                break;
        }

        // Base values for levels outside 1 to 8, such as 0; level 1 raises speed to 1400 but keeps
        // power at 100.
        int _speed = Mathf.FloorToInt(1300 * carmul);
        float _power = 100 * carmul;
        switch (u)
        {
            case 1:
                _speed = Mathf.FloorToInt(1400 * carmul);
                _power = 100 * carmul;
                break;
            case 2:
                _speed = Mathf.FloorToInt(1480 * carmul);
                _power = 120 * carmul;
                break;
            case 3:
                _speed = Mathf.FloorToInt(1590 * carmul); ;
                _power = 140 * carmul;
                break;
            case 4:
                _speed = Mathf.FloorToInt(1700 * carmul); ;
                _power = 180 * carmul;
                break;
            case 5:
                _speed = Mathf.FloorToInt(1780 * carmul); ;
                _power = 200 * carmul;
                break;
            case 6:
                _speed = Mathf.FloorToInt(1850 * carmul); ;
                _power = 250 * carmul;
                break;
            case 7:
                _speed = Mathf.FloorToInt(1910 * carmul); ;
                _power = 300 * carmul;
                break;
            case 8:
                _speed = Mathf.FloorToInt(2000 * carmul); ;
                _power = 500 * carmul;
                break;
        }
        this.car.setSpeed(_speed, _power);
    }

    void setSuspensionUpgrade()
    {
        int u = GameController.getInstance().getLevelOf(GameController.Upgrades.SUSPENSION);
        float carmulx = 1;
        float carmulz = 1;

        switch (this.me)
        {
            case GameController.Cars.DOCEMMET:
                carmulx = 1;
                carmulz = 1;
                break;
            case GameController.Cars.MADMARS:
                carmulx = 1.05f;
                carmulz = 1.05f;
                break;
            case GameController.Cars.DINOMAX:
                carmulx = 1.1f;
                carmulz = 1.1f;
                break;
            case GameController.Cars.CHUCKRANGER:
                carmulx = 1.15f;
                carmulz = 1.15f;
                break;
        }
        // The base damping is zero times the multiplier, so levels outside 1 to 8 and level 1 give
        // 0 damping and distance 12 × multiplier for every car.
        float damping = carmulx * 0;
        float distance = carmulz * 12;
        switch (u)
        {
            case 1:
                damping = carmulx * 0;
                distance = carmulz * 12;
                break;
            case 2:
                damping = carmulx * 0.05f;
                distance = carmulz * 7.5f;
                break;
            case 3:
                damping = carmulx * 0.1f;
                distance = carmulz * 7;
                break;
            case 4:
                damping = carmulx * 0.15f;
                distance = carmulz * 6.3f;
                break;
            case 5:
                damping = carmulx * 0.2f;
                distance = carmulz * 5.8f;
                break;
            case 6:
                damping = carmulx * 0.22f;
                distance = carmulz * 5;
                break;
            case 7:
                damping = carmulx * 0.28f;
                distance = carmulz * 4.5f;
                break;
            case 8:
                damping = carmulx * 0.35f;
                distance = carmulz * 3.8f;
                break;
        }
        // The first argument is damping and the second is distance.
        this.car.setSuspension(damping, distance);
    }

    void setTiresUpgrade()
    {
        int u = GameController.getInstance().getLevelOf(GameController.Upgrades.TIRES);
        float carmul = 1;

        switch (this.me)
        {
            case GameController.Cars.DOCEMMET:
                carmul = 1.1f;
                break;
            case GameController.Cars.MADMARS:
                carmul = 1.12f;
                break;
            case GameController.Cars.DINOMAX:
                carmul = 1.15f;
                break;
            case GameController.Cars.CHUCKRANGER:
                carmul = 1.2f;
                break;
        }

        // The base value is written first, so levels outside 1 to 8 still reset friction to 8 ×
        // multiplier instead of keeping a value left in the material by an earlier call.
        this.frictionMaterial.friction = 8 * carmul;
        switch (u)
        {
            case 1:
                this.frictionMaterial.friction = 8 * carmul;
                break;
            case 2:
                this.frictionMaterial.friction = 10 * carmul;
                break;
            case 3:
                this.frictionMaterial.friction = 11 * carmul;
                break;
            case 4:
                this.frictionMaterial.friction = 12 * carmul;
                break;
            case 5:
                this.frictionMaterial.friction = 13 * carmul;
                break;
            case 6:
                this.frictionMaterial.friction = 13.5f * carmul;
                break;
            case 7:
                this.frictionMaterial.friction = 14 * carmul;
                break;
            case 8:
                this.frictionMaterial.friction = 14.5f * carmul;
                break;
        }
    }

    void set4WDUpgrade()
    {
        int u = GameController.getInstance().getLevelOf(GameController.Upgrades.WD);
        float carmul = 1;

        switch (this.me)
        {
            case GameController.Cars.DOCEMMET:
                carmul = 1.1f;
                break;
            case GameController.Cars.MADMARS:
                carmul = 1.22f;
                break;
            case GameController.Cars.DINOMAX:
                carmul = 1.34f;
                break;
            case GameController.Cars.CHUCKRANGER:
                carmul = 1.42f;
                break;
        }

        switch (u)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;

        }
    }
}
