/*
 * Persistent singleton that holds game-wide state: the coin balance, lock flags for cars and
 * stages, the selected car and stage, mute flags and upgrade levels. Awake keeps the first
 * instance across scene loads and destroys later copies, then loads coins and lock flags from
 * PlayerPrefs. Each change is written straight back to PlayerPrefs and raises a C# event that UI
 * scripts subscribe to. Play and GameOver bracket a run: while isOnStage is set, added coins are
 * also counted in stageOnlyCoins. Other scripts reach it only through getInstance, so this Awake
 * must run before they call in.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public enum Cars
    {
        MEGABOY, DOCEMMET, MADMARS, DINOMAX, CHUCKRANGER, NONE
    }

    public enum Stages
    {
        MEGACITY, HILLVALLEY, MARS, TEXASTOWN, JURASSICWORLD, NONE
    }

    /// <summary>
    /// Set by the first Awake; until then getInstance returns null.
    /// </summary>
    private static GameController instance;
    /// <summary>
    /// Holds (int)Cars; 5 equals Cars.NONE, the value Awake sets so that no SetAsSelected toggle
    /// matches at first.
    /// </summary>
    public int LAST_CAR_SELECTED;
    /// <summary>
    /// Lock flags are true when locked. Each one is persisted as an int under a key equal to its
    /// field name, 1 for locked and 0 for unlocked.
    /// </summary>
    private bool DOCEMMET_LOCKED;
    private bool MADMARS_LOCKED;
    private bool DINOMAX_LOCKED;
    private bool CHUCKRANGER_LOCKED;

    public int LAST_STAGE_SELECTED;
    private bool HILLVALLEY_LOCKED;
    private bool MARS_LOCKED;
    private bool TEXASTOWN_LOCKED;
    private bool JURASSICWORLD_LOCKED;

    /// <summary>
    /// coins is the persistent balance; stageOnlyCoins counts only what was added while isOnStage
    /// was true.
    /// </summary>
    private int coins;   
    private int stageOnlyCoins;
    private bool isOnStage;

    public bool isSoundMuted;
    public bool isMusicMuted;

    [SerializeField]
    private AudioClip inGameTrack;
    private AudioClip actualTrack;

    /// <summary>
    /// Indexed by (int)Cars, so the order must follow the enum, and NONE (5) has no entry. The
    /// names also form part of the upgrade level keys.
    /// </summary>
    public string[] Cars_Names = { "MEGABOY", "DOC EMMET", "MAD MARS", "DINO MAX", "CHUCK RANGER" };
    public int[] Cars_Prices = { 0, 75000, 100000, 120000, 150000};

    /// <summary>
    /// Indexed by (int)Stages, in the same order as that enum.
    /// </summary>
    public string[] Stages_Names = { "MEGACITY", "HILL VALLEY", "MARS", "TEXAS TOWN", "JURASSIC WORLD" };
    public int[] Stages_Prices  = { 0, 35000, 75000, 125000, 150000 };

    private Cars selectedCar = Cars.NONE;
    private Stages selectedStage = Stages.NONE;
   
    [SerializeField]
    public enum Upgrades
    {
        ENGINE, SUSPENSION, TIRES,WD
    };
    public string[] Upgrades_Names = {  "ENGINE", "SUSPENSION", "TIRES","4WD" };
    /// <summary>
    /// One entry per Upgrades value, in enum order.
    /// </summary>
    public int[] UpgradesMaxLevels = { 8, 8, 8 , 8};

    public event CoinEventHandler onCoinsAdd;
    public delegate void CoinEventHandler();

    public event UpgradeEventHandler onUpgradeLevel;
    public delegate void UpgradeEventHandler(Upgrades upgrade);

    public event SoundHandler onSoundMute;
    public event SoundHandler onMusicMute;
    public delegate void SoundHandler(bool value);

    public event CarUnockedHandler onCarUnlocked;
    public delegate void CarUnockedHandler(Cars car);

    public event StageUnlockedHandler onStageUnlocked;
    public delegate void StageUnlockedHandler(Stages stage);


    public static GameController getInstance()
    {
        return instance;
    }

    void Awake()
    {
        // The first instance becomes the singleton and makes the AdsManager start-up calls, once
        // per app run.
        if (instance == null)
        {
            instance = this;
            AdsManager.instance.Iniciar();
            AdsManager.instance.ShowOgury();
            AdsManager.instance.showMobileCore();

        }

        else if (instance != this)
        {
            // A copy from a reloaded scene removes itself. The return keeps it from reloading
            // state over the live instance.
            Destroy(gameObject);
            return;
        }

        coins = PlayerPrefs.GetInt("Coins", 0);
        // A missing key defaults to 1, so every lockable car starts locked until unlockCar writes
        // 0.
        DOCEMMET_LOCKED = (PlayerPrefs.GetInt("DOCEMMET_LOCKED",1) == 1)? true : false;
        MADMARS_LOCKED = (PlayerPrefs.GetInt("MADMARS_LOCKED",1) == 1)? true : false;
        DINOMAX_LOCKED = (PlayerPrefs.GetInt("DINOMAX_LOCKED",1) == 1)? true : false;
        CHUCKRANGER_LOCKED = (PlayerPrefs.GetInt("CHUCKRANGER_LOCKED",1) == 1)? true : false;

        HILLVALLEY_LOCKED = (PlayerPrefs.GetInt("HILLVALLEY_LOCKED", 1) == 1) ? true : false;
        MARS_LOCKED = (PlayerPrefs.GetInt("MARS_LOCKED", 1) == 1) ? true : false;
        TEXASTOWN_LOCKED = (PlayerPrefs.GetInt("TEXASTOWN_LOCKED", 1) == 1) ? true : false;
        JURASSICWORLD_LOCKED = (PlayerPrefs.GetInt("JURASSICWORLD_LOCKED", 1) == 1) ? true : false;

        // 5 is the NONE index of both enums, so nothing counts as last selected until setCar or
        // setStage runs.
        LAST_CAR_SELECTED = 5;
        LAST_STAGE_SELECTED = 5;

        // Keeps this object, with its AudioSource and saved track, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Subscribers run before isSoundMuted is updated, so during the event the field still holds
    /// the old value. Listeners must use the argument.
    /// </summary>
    public void MuteSound(bool value)
    {
        if (onSoundMute != null)
            onSoundMute(value);

        isSoundMuted = value;
    }

    /// <summary>
    /// Same order as MuteSound: music listeners still see the old isMusicMuted.
    /// </summary>
    public void MuteMusic(bool value)
    {
        if (onMusicMute != null)
            onMusicMute(value);

        isMusicMuted = value;
    }

    public void setCar(Cars car)
    {
        // Also stored as an int so that selection toggles can compare it with their own enum
        // value.
        LAST_CAR_SELECTED = (int)car;
        selectedCar = car;
    }

    public Cars getCar()
    {
        return selectedCar;
    }

    public void unlockCar(Cars car)
    {
        // Only the four lockable cars have a case. Any other value changes no flag, but
        // onCarUnlocked is still raised.
        switch (car)
        {
            case Cars.DOCEMMET: DOCEMMET_LOCKED = false;
                PlayerPrefs.SetInt("DOCEMMET_LOCKED", 0);
                break;
            case Cars.MADMARS: MADMARS_LOCKED = false;
                PlayerPrefs.SetInt("MADMARS_LOCKED", 0);
                break;
            case Cars.DINOMAX: DINOMAX_LOCKED = false;
                PlayerPrefs.SetInt("DINOMAX_LOCKED", 0);
                break;
            case Cars.CHUCKRANGER: CHUCKRANGER_LOCKED = false;
                PlayerPrefs.SetInt("CHUCKRANGER_LOCKED", 0);
                break;
        }

        onCarUnlocked(car);
        
    }

    public void setStage(Stages stage)
    {
        LAST_STAGE_SELECTED = (int)stage;
        selectedStage = stage;
    }

    public Stages getStage()
    {
        return selectedStage;
    }

    public void unlockStage(Stages stage)
    {
        switch (stage)
        {
            case Stages.HILLVALLEY: HILLVALLEY_LOCKED = false;
                PlayerPrefs.SetInt("HILLVALLEY_LOCKED", 0);
                break;
            case Stages.MARS: MARS_LOCKED = false;
                PlayerPrefs.SetInt("MARS_LOCKED", 0);
                break;
            case Stages.TEXASTOWN: TEXASTOWN_LOCKED = false;
                PlayerPrefs.SetInt("TEXASTOWN_LOCKED", 0);
                break;
            case Stages.JURASSICWORLD: JURASSICWORLD_LOCKED = false;
                PlayerPrefs.SetInt("JURASSICWORLD_LOCKED", 0);
                break;
        }

        onStageUnlocked(stage);

    }

    public int getCoins()
    {
        return coins;
    }

    public int getStageCoins()
    {
        return stageOnlyCoins;
    }


    /// <summary>
    /// Starts a run. It saves the clip that was playing in actualTrack and swaps in inGameTrack,
    /// and PlayUITrack swaps it back.
    /// </summary>
    public void Play()
    {
        isOnStage = true;
        
        AudioSource source = GetComponent<AudioSource>();
        source.Stop();
        actualTrack = source.clip;
        source.clip = inGameTrack;
        source.Play();
    }

    /// <summary>
    /// Restores the clip saved by the most recent Play.
    /// </summary>
    public void PlayUITrack()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.Stop();
        source.clip = actualTrack;
        source.Play();
    }

    /// <summary>
    /// Ends a run: the run tally resets to 0, and later additions no longer count toward it.
    /// </summary>
    public void GameOver()
    {
        isOnStage = false;
        stageOnlyCoins = 0;
    }


    /// <summary>
    /// A negative quantity subtracts; for example, coins 1000 with quantity -300 saves 700. The
    /// total is persisted before listeners are notified.
    /// </summary>
    public void addCoins(int quantity)
    {
        int total = coins + quantity;
        PlayerPrefs.SetInt("Coins", total);
        coins = total;

        // During a run the same amount also goes to the run tally; for example, two pickups of 50
        // make stageOnlyCoins 100.
        if (isOnStage)
        {
            stageOnlyCoins += quantity;
        }

        if (onCoinsAdd != null)
        {
            onCoinsAdd();
        }

    }

    /// <summary>
    /// Reads the flags cached by Awake or unlockCar, not PlayerPrefs.
    /// </summary>
    public bool isLocked(Cars car)
    {
        switch (car)
        {
            case Cars.MADMARS: return MADMARS_LOCKED;
            case Cars.DOCEMMET: return DOCEMMET_LOCKED;
            case Cars.DINOMAX: return DINOMAX_LOCKED;
            case Cars.CHUCKRANGER: return CHUCKRANGER_LOCKED;
            default:  return true;
        }
    }

    public bool isLocked(Stages stage)
    {
        switch (stage)
        {
            case Stages.HILLVALLEY: return HILLVALLEY_LOCKED;
            case Stages.MARS: return MARS_LOCKED;
            case Stages.TEXASTOWN: return TEXASTOWN_LOCKED;
            case Stages.JURASSICWORLD: return JURASSICWORLD_LOCKED;
            default: return true;
        }
    }

    public int getLevelOf(Upgrades upgrade)
    {
        
        // The level is kept per car and upgrade under the car's display name plus the enum name,
        // for example "DOC EMMET" + "TIRES" gives "DOC EMMETTIRES". An unset level reads as 1.
        // selectedCar must not be NONE, because Cars_Names has no index 5.
        int level = PlayerPrefs.GetInt(Cars_Names[(int)selectedCar]+upgrade.ToString(), 1);
       

        return level;
    }

    /// <summary>
    /// Reads the current level through getLevelOf and stores one more; for example, 3 becomes 4.
    /// Listeners are then told which upgrade changed.
    /// </summary>
    public void upgradeLevelOf(Upgrades upgrade)
    {
        int level = getLevelOf(upgrade);

        PlayerPrefs.SetInt(Cars_Names[(int)selectedCar]+upgrade.ToString(), level + 1);

        onUpgradeLevel(upgrade);
        
        
    }
}
