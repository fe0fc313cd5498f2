/*
 * Steps the player left or right from a touch button. On release, a coroutine checks that this
 * button's direction is unlocked. It then hides the barrels, locks both directions, advances the
 * shared static index and starts the player's FPSinput.TouchController with the stored direction
 * string, waiting movingValue seconds. After the wait, SetMovingVal deactivates both side buttons
 * and rewrites one direction string by index parity, and then the directions unlock and the
 * barrels return.
 */
using UnityEngine;
using System.Collections;

public partial class ChangePositionController : MonoBehaviour
{
    public GameObject player;
    public string btn_type;
    public GUITexture BtnGuiTexture;
    public Texture2D normalBtnImage;
    public Texture2D SelecterBtnImage;
    public GameObject btn_Right;
    public GameObject btn_Left;

    /// <summary>
    /// Static, so all instances share one counter, and its parity picks which direction string
    /// SetMovingVal rewrites.
    /// </summary>
    public static int index = 1;
    public string moveTowards_1;
    public string moveTowards_2;
    public float movingValue;
    public GameObject[] Barrels;
    /// <summary>
    /// Per-instance locks held false for the whole move, so repeated releases on this button start
    /// no second move.
    /// </summary>
    private bool isLeftAvailable = true;
    private bool isRightAvailable = true;


    public void Start () {
    }

    public void Update () {
        ChangeButtonImages();
    }

    public void ChangeButtonImages()
    {
    }

    public void OnMouseEnter() {
    }

    public void OnMouseExit()
    {
    }
    public void OnMouseDown () {
        BtnGuiTexture.texture = SelecterBtnImage;
    }
    public void OnMouseUp () {

        BtnGuiTexture.texture = normalBtnImage;
        StartCoroutine(action_perform_on_btns());

    }
    public void SetMovingVal() {

        // Example: index starts at 1 and a press makes it 2, which is even, so moveTowards_1
        // becomes "ForwardRight"; the next press makes it 3 and sets moveTowards_2 instead.
        if(index%2==0){
            btn_Right.SetActive(false);
            btn_Left.SetActive(false);
            moveTowards_1= "ForwardRight";


        }
        else{
            btn_Right.SetActive(false);
            btn_Left.SetActive(false);
            moveTowards_2= "ForwardLeft";
        }

    }

    public IEnumerator action_perform_on_btns() {
        if (btn_type == "Right" && isRightAvailable){
            Debug.Log("Right");
            BarrelStates(false);
            isRightAvailable = false;
            isLeftAvailable = false;
            index++;
            StartCoroutine(player.gameObject.GetComponent<FPSinput>().TouchController(moveTowards_1, movingValue));
            // WaitForSeconds runs on scaled time, so while Time.timeScale is 0 the move stays
            // locked and the barrels stay hidden.
            yield return new WaitForSeconds(movingValue);

            SetMovingVal();

            isRightAvailable = true;
            isLeftAvailable = true;
            BarrelStates(true);


        }
        if (btn_type == "Left" && isLeftAvailable){
            Debug.Log("Left");
            BarrelStates(false);
            isRightAvailable = false;
            isLeftAvailable = false;

            index++;
            StartCoroutine(player.gameObject.GetComponent<FPSinput>().TouchController(moveTowards_2, movingValue));
            yield return new WaitForSeconds(movingValue);

            SetMovingVal();

            isRightAvailable = true;
            isLeftAvailable = true;
            BarrelStates(true);


        }
    }
    public void BarrelStates(bool val) {
        foreach (GameObject barrel in Barrels)
            barrel.SetActive(val);
    }

    /// <summary>
    /// Keyed on the object's name, not btn_type, so it acts only when the object is named exactly
    /// Right or Left.
    /// </summary>
    public void ButtonStatus() {
        if(this.gameObject.name == "Right"){
            if(!isRightAvailable){
                this.gameObject.SetActive(false);
            }else{
                this.gameObject.SetActive(true);
            }
        }
        if(this.gameObject.name == "Left"){
            if(!isLeftAvailable){
                this.gameObject.SetActive(false);
            }else{
                this.gameObject.SetActive(true);
            }
        }

    }
}
