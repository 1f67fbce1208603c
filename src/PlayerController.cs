/*
 * Player control: each frame moves the player right, reads taps for jumps and, while playing, adds
 * elapsed seconds to the score shown on the score label. Landing on "Ground" resets the jump state
 * and the run animation; touching a "Trap" shows an ad, saves a higher best score, hides the
 * player and switches to game over, while a "Coin" adds one point.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public float speed;
    public float forceJump;
    public int countJump;
    Rigidbody2D rig;
    public bool isGrounded;
   
    public float timer;
    /// <summary>
    /// Static, so the score is shared by every PlayerController; Start resets it to 0.
    /// </summary>
    public static float score;
    bool isJump;

    public UILabel lbl_score;
    public UILabel lbl_bestscore;
    public PlayerAnimation player_Animation;

    void Awake()
    {
        
    }
	// Use this for initialization
	void Start () {

         player_Animation = GetComponent<PlayerAnimation>();
        rig = GetComponent<Rigidbody2D>();
        RootHandler.Instance.lbl_highscore.text = "HIGHSCORE : " + PlayerPrefs.GetInt("score", 0);
        score = 0f;

        SoundManager.Instance.PlaySFX(1);
        SoundManager.Instance.sound.loop = true;
       
    }
	
	// Update is called once per frame
	void Update () {
        Run();
        Jump();
        if(GameState.Instance.status == STATUS.PLAYING)
        {
            score += Time.deltaTime;
            RootHandler.Instance.lbl_score.text = "SCORE : " + (int)score;

        }

        if (isJump)
        {
            timer += Time.deltaTime;
        }
    }
    public void Run()
    {
        
            // Moves 0.7 units per second to the right in local space, independent of frame rate.
            transform.Translate(Vector3.right * 0.7f * Time.deltaTime);

        
    }

    public void Jump()
    {
        // Up to two taps count between landings: a grounded tap jumps and sets countJump to 1; a
        // second tap within 0.55 seconds of the first, as measured by timer, jumps again, while a
        // later one does nothing but still uses up the count.
        if(Input.GetMouseButtonDown(0) && countJump < 2)
        {
            if (isGrounded)
            {
                isJump = true;
                SoundManager.Instance.PlaySFX(2);
                SoundManager.Instance.sound.loop = false;
                player_Animation.PlayAnimation(ANIMATION.JUMP);
                // Zeroing vertical velocity before the force makes each jump the same height
                // whatever the body was doing.
                rig.velocity = new Vector2(rig.velocity.x, 0f);
                rig.AddForce(new Vector2(0f, forceJump));
                isGrounded = false;
            }
            if(countJump == 1 && timer < 0.55f)
            {
                SoundManager.Instance.PlaySFX(3);
                player_Animation.PlayAnimation(ANIMATION.DOUBLE_JUMP);
                rig.velocity = new Vector2(rig.velocity.x, 0f);
                rig.AddForce(new Vector2(0f, forceJump));
            }
            countJump++;
        }
    }

    public void DoubleJump()
    {
       
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Ground")
        {
            isJump = false;
            timer = 0f;
            isGrounded = true;
            countJump = 0;
            SoundManager.Instance.PlaySFX(1);
            SoundManager.Instance.sound.loop = true;
            player_Animation.PlayAnimation(ANIMATION.RUN);
        }
     
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Trap")
        {
            // Ads alternate by death count: even counts call ShowInterstitial, odd ones
            // ShowPopupStartapp.
            if(RootHandler.countDie % 2 ==0)
            {
                AdsManager.instance.ShowInterstitial();
            }
            else
            {
                AdsManager.instance.ShowPopupStartapp();
            }
            RootHandler.countDie ++;
            SoundManager.Instance.PlaySFX(4);
            SoundManager.Instance.sound.loop = false;

            // The best score is stored as an int, so the float score is truncated when saved; 12.8
            // is saved as 12.
            if (score > PlayerPrefs.GetInt("score"))
            {
                Debug.Log("Luu Diem");
                PlayerPrefs.SetInt("score", (int)score);
            }
            Destroy(other.gameObject);
          
            gameObject.SetActive(false);
            Debug.Log("Die");
            RootHandler.Instance.playHandler.ShowGameOver();
            GameState.Instance.status = STATUS.GAMEOVER;
        }
        if (other.tag == "Coin")
        {
            SoundManager.Instance.PlaySFX(5);
            SoundManager.Instance.sound.loop = false;
            score ++;
            Destroy(other.gameObject);
        }
    }
}
