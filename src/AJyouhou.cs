/*
 * Buttons of the info screen: one opens the platform leaderboard, the other returns to "Title".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AJyouhou : MonoBehaviour {

    public void rankingu() {
        Social.ShowLeaderboardUI();
    }
    public void modoru() {
        SceneManager.LoadScene("Title");
    }
}
