/*
 * Home screen controller: Start sets both title objects pulsing and restores the mute setting
 * saved under the "music" PlayerPrefs key, and the buttons start play, report the ranking, open
 * store pages or toggle sound. The mute flag, both SoundManager sources and the on and off icons
 * are always set together so they stay in step.
 */
using UnityEngine;
using DG.Tweening;

public class HomeHandler : MonoBehaviour {
    public GameObject obj_play;
    public GameObject icon_ninjashida;
    public GameObject music_on;
    public GameObject music_off;
    bool isMuted;

    Vector3 vecScale = new Vector3(1.2f, 1.2f, 1f);

    void Awake()
    {
      
    }
	// Use this for initialization
	void Start () {
      ScaleTitle(true, obj_play);
      ScaleTitle(true, icon_ninjashida);
       
        // A stored music value of 0 means muted; a missing key counts as 1, sound on.
        if(PlayerPrefs.GetInt("music", 1) == 0)
        {
            isMuted = true;
            SoundManager.Instance.sound.mute = true;
            SoundManager.Instance.music.mute = true;
            music_on.SetActive(false);
            music_off.SetActive(true);
         
        }
        else
        {
             isMuted = false;
            SoundManager.Instance.sound.mute = false;
            SoundManager.Instance.music.mute = false;
            music_on.SetActive(true);
            music_off.SetActive(false);
          
        }

    }

    /// <summary>
    /// Scales the target up to 1.2 in one second, then back to 1 in one second, each tween's
    /// completion starting the other, so the pulse repeats every two seconds for as long as the
    /// tweens run.
    /// </summary>
    public void ScaleTitle(bool isZoom, GameObject target)
    {
        if(isZoom)
        {
            target.transform.DOScale(vecScale, 1f).OnComplete(() =>
            {
                ScaleTitle(false, target);
            });
        }
        else
        {
            target.transform.DOScale(Vector3.one, 1f).OnComplete(() =>
            {
                ScaleTitle(true, target);
            });
        }
       

    }
	
	// Update is called once per frame
	void Update () {

	}

    public void Btn_PlayGame_Click()
    {
        API_WebGame.Instance.PUT_LOG("PLAY GAME", LOG_TYPE.TRACKING, string.Empty);
        // Setting PLAYING first lets the per-frame checks in GameManager, BackgroundScrolling and
        // PlayHandler start; the camera is then moved to x 400 and the gameplay UI is built.
        GameState.Instance.status = STATUS.PLAYING;
        ZoomCamera.instance.transform.localPosition = new Vector3(400f, 0f, 0f);
        RootHandler.Instance.InstantiateUI(RootHandler.Instance.UI_GAMEPLAY, true);

    }

    public void Btn_Ranking_Click()
    {
        LDManager.Instance.GC_ReportHighScoreMode1();
        Debug.Log("Click Ranking");
    }
    public void Btn_RateApp_Click()
    {
        // Opens this app's store page by its package id.
        Application.OpenURL("market://details?id=" + "com.example.runnergame");
    }

   public void Btn_Sounds_Click()
    {
       
        // Both sources are muted together and the choice is saved so Start restores it.
        isMuted = !isMuted;
        if(isMuted)
        {
            
            PlayerPrefs.SetInt("music", 0);
            SoundManager.Instance.sound.mute = true;
            SoundManager.Instance.music.mute = true;
            music_on.SetActive(false);
            music_off.SetActive(true);
        }
        else
        {
            
            PlayerPrefs.SetInt("music", 1);
            SoundManager.Instance.sound.mute = false;
            SoundManager.Instance.music.mute = false;
            music_on.SetActive(true);
            music_off.SetActive(false);
        }
    }

   public void LinkNinjaShidaStore()
    {
        Application.OpenURL("market://details?id=com.example.storegame");
    }
}
