using UnityEngine;

/// <summary>
/// Root of the UI: holds the score labels and swaps the UI shown, the home panel first, for a new
/// copy of another.
/// </summary>
public class RootHandler : SingletonObject<RootHandler> {
    public static int countDie;
    public UILabel lbl_score;
    public UILabel lbl_highscore;
    public PlayHandler playHandler;
    public GameObject UI_GAMEPLAY;
    public GameObject currentUI;

    public void InstantiateUI(GameObject ui, bool isDestroy)
    {
        if (isDestroy)
        {
            Destroy(currentUI);
        }
        currentUI = Instantiate(ui, transform);
        playHandler = currentUI.GetComponent<PlayHandler>();
    }
}
