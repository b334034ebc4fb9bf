/*
 * Drives the lobby stage. Init publishes the instance and shows only the selected bear and pet. A
 * coroutine glides the camera between the cover, menu and map positions and can call a UI step on
 * arrival. Swapping the shown bear or pet plays jump_out, then 0.3 s later jump_in on the newly
 * selected model. curBear and curPet record which model is visible, and JumpIn brings them in line
 * with GameBean's selection.
 */
using UnityEngine;
using System;
using System.Collections;

using Spine.Unity;

public class menuMapController : MonoBehaviour {
    public static menuMapController s_menuMapContrl;
    /// <summary>
    /// Reads and writes BearMainController.isFirstInGame and has no storage of its own.
    /// </summary>
    public static int isFirstInGame { get { return BearMainController.isFirstInGame; } set { BearMainController.isFirstInGame = value; } }

    public Transform cam;
    public Vector3 coverPos, menuPos, mapPos;
    public GameObject playerStage, petStage;
    public SkeletonAnimation[] bears, pets;

    /// <summary>
    /// Index of the bear now visible. Init and each jump-in set it, so it lags GameBean's selection
    /// during the 0.3 s gap.
    /// </summary>
    private int curBear;
    private int curPet;

    public void Init() {
        s_menuMapContrl = this;
        curBear = GameBean.player_selectPlayerID;
        curPet = GameBean.player_selectPetID;
        // Exactly one bear is active when the selected id is in range; an id out of range leaves
        // every bear hidden.
        for (int i = 0; i < bears.Length; i++) {
            bears[i].gameObject.SetActive(i == curBear);
        }
        for (int i = 0; i < pets.Length; i++) {
            pets[i].gameObject.SetActive(i == curPet);
        }
    }

    /// <summary>
    /// Moves the camera linearly from its current local position. For example, over 1 s, at 0.25 s
    /// the camera is a quarter of the way to the target.
    /// </summary>
    private IEnumerator MoveCam(Vector3 target, float time, Action done) {
        Vector3 from = cam.localPosition;
        for (float t = 0; t < time; t += Time.deltaTime) {
            cam.localPosition = from + (target - from) * (t / time);
            yield return null;
        }
        // The camera snaps to the target after the loop, so the move ends exactly there. With time
        // 0 the loop never runs and the move is instant.
        cam.localPosition = target;
        if (done != null) {
            done();
        }
    }

    public void camMoveStart() {
        // The menu UI appears only when the 1-second move has finished.
        StartCoroutine(MoveCam(menuPos, 1.0f, LobbyUIController.s_lobbyUIController.showMenuUI));
    }

    public void backToMenu() {
        // No camera move happens here. The menu UI shows at once and the daily-mission red tip is
        // refreshed.
        LobbyUIController.s_lobbyUIController.showMenuUI();
        DayMissionController.s_dayMissionController.InitRedTip();
    }

    public void backToCover() {
        StartCoroutine(MoveCam(coverPos, 1.0f, LobbyUIController.s_lobbyUIController.showCover));
    }

    public void openSelectLevel(float t) {
        // Only moves the camera, with no arrival step. Hiding the stages is left to
        // openSelectDone.
        StartCoroutine(MoveCam(mapPos, t, null));
    }

    public void openSelectDone() {
        playerStage.SetActive(false);
        petStage.SetActive(false);
    }

    public void closeSelectLevel(float t) {
        StartCoroutine(MoveCam(menuPos, t, null));
        // Restores the stage of the current lobby tab: label 0 brings back the bear stage, and any
        // other label brings back the pet stage.
        if (LobbyUIController.s_lobbyUIController.getLabelIndex() == 0) {
            playerStage.SetActive(true);
        } else {
            petStage.SetActive(true);
        }
    }

    public void selectPlayer() {
        playerStage.SetActive(true);
        petStage.SetActive(false);
    }

    public void selectPet() {
        playerStage.SetActive(false);
        petStage.SetActive(true);
    }

    private static void Play(SkeletonAnimation anim, string name) {
        anim.AnimationName = name;
        anim.loop = false;
        anim.Reset();
    }

    public void playerJumpOut() {
        Play(bears[curBear], "jump_out");
        // Invoke looks the method up by its name, so this string must match PlayerJumpIn. The 0.3
        // s delay lets jump_out play first.
        Invoke("PlayerJumpIn", 0.3f);
    }

    private void PlayerJumpIn() {
        // The selection is read only now, so a change made during the delay still shows.
        curBear = JumpIn(bears, curBear, GameBean.player_selectPlayerID);
    }

    public void petJumpOut() {
        Play(pets[curPet], "jump_out");
        Invoke("PetJumpIn", 0.3f);
    }

    private void PetJumpIn() {
        curPet = JumpIn(pets, curPet, GameBean.player_selectPetID);
    }

    /// <summary> hides the shown one, shows the selected one with its entry, and answers its index </summary>
    private static int JumpIn(SkeletonAnimation[] anims, int shown, int selected) {
        // The shown model is hidden before the selected one is shown, so when both indices are
        // equal the model ends up active.
        anims[shown].gameObject.SetActive(false);
        anims[selected].gameObject.SetActive(true);
        Play(anims[selected], "jump_in");
        return selected;
    }
}
