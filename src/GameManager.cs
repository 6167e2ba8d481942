/*
 * Holds shared game progress and selections in one lazily created object that any script reaches
 * through Instance. It is a plain class rather than a component, so its state lives in a static
 * field and survives scene loads until the application ends. Fields are grouped by minigame as
 * completion flags, selected item numbers and sticker, smiley and addon coordinates, and nothing
 * here resets them.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    public bool b_FirstTimeGame;
    public bool b_IsFirstTime;

    public bool b_ratingDialogShown=false;

    //quizTool
    public int i_TruckNo = 1;
    public int i_TruckColorNo = 3;

    //Car Wash
    public bool b_OneDirtDone;
    public bool b_TwoDirtDone;
    public bool b_ThreeDirtDone;
    public bool b_FourDirtDone;
    public bool b_FiveDirtDone;
    public bool b_SixDirtDone;
    public bool b_DirstCompleted;

    /// <summary>
    /// Both positions start at the origin until other scripts write them.
    /// </summary>
    public Vector3 v_LastPosition = Vector3.zero;
    public Vector3 v_CurrentPosition = Vector3.zero;

   public int i_SelectedCar = 1;
   public int i_SelectedColor = 1;

    //Tyre Change
    public bool b_SecondTyreDone;
    public bool b_ThirdTyreDone;
    public bool b_FirstTyreDone;
    public bool b_AllTyreDone;
    public int i_SelectedTyre = 1;

    //Foam
    public bool b_SoapFirstPos;
    public bool b_SoapCompleted;
    public bool b_SoapUpdateStopper;

    //Water
    public bool b_WaterShowerDone;
    public bool b_WaterShowerFirst;
    public bool b_WaterCompleted;

    //Wipe
    public bool b_TowelDone;
    public bool b_TowelCompleted;

    //Shiny
    public bool b_ShinerDone;
    public bool b_ShinerCompleted;

    //Repairing
    public bool b_CrackFirstDone;
    public bool b_CrackSecondDone;
    public bool b_AllCrackDone;

    //Dress up
    public bool b_ExitDialogEnable;
    public bool b_BtnEnabled;
    public int i_SelectedSticker;
    public int i_SelectedAddon;
    public int i_SelectedLight;
    public int i_SelectedSmiley;
    public int i_SelectedBg;
    public float f_StickerX;
    public float f_StickerY;
    public float f_SmileyX;
    public float f_SmileyY;
    public float f_AddonX;
    public float f_AddonY;

    //tutorial
	public bool isCarrotEnabled;
	public GameObject HandObject;
	public string s_DialogObjectName = string.Empty;
	public bool itemselect;

    //framework
    public float f_SoapDummyValue;
    public float f_ShowerDummyValue;

    /// <summary>
    /// The private constructor leaves Instance as the only way to get an object, so every caller
    /// shares the same state.
    /// </summary>
    private GameManager()
    {
    }

    public static GameManager Instance
    {
        get
        {
            // The first access creates the instance, and every later access returns that same
            // object.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
