/*
 * Level-select screen. Initliazition links it to the lobby UI and publishes it as instince. Its
 * methods show or hide the level UI and the map camera, and set the current chapter's name from
 * GameData. It also plays the unlock animation for the pet held in petIndex.
 */
using UnityEngine;
using UnityEngine.UI;

using Spine.Unity;

public class SelectLevelController : MonoBehaviour {
    public static SelectLevelController instince;
    public static int petIndex = -1;   // 刚解锁的宠物，-1 为无

    public GameObject levelUI;
    public GameObject mapCamera;
    public Text zhangName;
    public SkeletonAnimation unlockPetAnim;

    private LobbyUIController m_lobbyUIController;

    public void Initliazition(LobbyUIController lobbyUIController) {
        m_lobbyUIController = lobbyUIController;
        instince = this;
    }

    public void OpenSelectLevelUI(bool isOpen) {
        levelUI.SetActive(isOpen);
    }

    public void closeLevelUI() {
        levelUI.SetActive(false);
    }

    public void openSelectLevel() {
        mapCamera.SetActive(true);
        levelUI.SetActive(true);
    }

    /// <summary>
    /// Unlike the overload without arguments, this one turns on only the map camera and leaves the
    /// level UI as it is.
    /// </summary>
    public void openSelectLevel(float t) {
        mapCamera.SetActive(true);
    }

    public void closeSelectLevel(float t) {
        mapCamera.SetActive(false);
    }

    public void setZhangName() {
        // GameBean.zhangIndex must be a valid index into GameData.DATA_ZhangBase.
        zhangName.text = GameData.DATA_ZhangBase[GameBean.zhangIndex].name;
    }

    /// <summary>
    /// The animation name is built from petIndex, so an index of 2 plays unlock_2 once. While
    /// petIndex is negative, nothing plays and the result is false.
    /// </summary>
    public bool IsPlayUnlockPetSpine() {
        if (petIndex < 0) {
            return false;
        }
        unlockPetAnim.AnimationName = "unlock_" + petIndex;
        unlockPetAnim.loop = false;
        unlockPetAnim.Reset();
        return true;
    }
}
