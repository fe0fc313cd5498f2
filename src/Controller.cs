/*
 * Handles the release of an on-screen button according to its btn_type string. Fire, Change and
 * Reload set static flags on WeaponScript or WeaponManager for those scripts to act on. Pause
 * shows ads through the tagged AddController object, freezes time and opens the pause menu.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
    public string btn_type;
    public GUITexture BtnGuiTexture;
    public Texture2D normalBtnImage;
    public Texture2D SelecterBtnImage;
    public GameObject pauseMenu;
    public GameObject OurAddController;


    public void Start () {
        // Looked up only once, so an AddController-tagged object must exist when Start runs or the
        // Pause branch fails.
        OurAddController = GameObject.FindGameObjectWithTag("AddController");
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
        action_perform_on_btns();

    }
    public void action_perform_on_btns() {

        if (btn_type == "Fire")
            WeaponScript.firePressed = true;

        if(btn_type == "Change"){
            WeaponManager.changePressed = true;
            ResetZoomBtn();
        }
        if (btn_type == "Right") Debug.Log("Right");
        if (btn_type == "Left") Debug.Log("Left");
        if (btn_type == "Pause"){
            OurAddController.SendMessage("ShowAdmobeBanner");
            OurAddController.SendMessage("ShowAdmobeIntertistial");
            Time.timeScale = 0;
            pauseMenu.SetActive(true);
        }

        if (btn_type == "Reload"){
            Debug.Log("reload");
            WeaponScript.reloadPressed = true;
        }

    }

    /// <summary>
    /// Looks the tag up on every call, so a ZoomBtn-tagged object carrying a GamePlayZoomController
    /// must exist whenever Change is pressed.
    /// </summary>
    public void ResetZoomBtn() {
        GameObject zoomBtn = GameObject.FindGameObjectWithTag("ZoomBtn");
        zoomBtn.GetComponent<GamePlayZoomController>().InitializeZoomController();

    }
}
