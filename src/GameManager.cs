/*
 * Singleton that shows the score and high score labels only while GameState is PLAYING and hides
 * them otherwise, checking every frame. On Start it sends one "Open App" tracking log; AddScore,
 * Die and SpawnPlayer have empty bodies.
 */
using UnityEngine;

public class GameManager : SingletonObject<GameManager> {
    public UILabel lbl_score;
    public UILabel lbl_highscore;
    public GameManager()
    {

    }

	void Awake () {
		
	}

    private void Start()
    {
        API_WebGame.Instance.PUT_LOG("Open App", LOG_TYPE.TRACKING, string.Empty);

    }

    // Update is called once per frame
    void Update () {
        if(GameState.Instance.status == STATUS.PLAYING)
        {
            lbl_score.gameObject.SetActive(true);
            lbl_highscore.gameObject.SetActive(true);
        }
        else
        {
            lbl_score.gameObject.SetActive(false);
            lbl_highscore.gameObject.SetActive(false);
        }
	}
    public void AddScore()
    {
       
    }
    public void Die()
    {
       
    }
    public void SpawnPlayer()
    {
       
    }
}
