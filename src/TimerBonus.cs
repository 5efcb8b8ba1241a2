/*
 * Handles a time-bonus pickup. The first one the player touches pauses each BubblesMovement it
 * finds, turns off collision between layers 10 and 9, and counts a shared timer down from 10 on
 * either the Frenzy screen or the stage screen. On a stage it also stops the countdown, and in
 * Frenzy it stops spawning. A pickup touched while a freeze runs resets the shared timer to 10 and
 * removes itself; when the timer ends, everything is restored and the pickup destroys itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimerBonus : MonoBehaviour {

    
    /// <summary>
    /// This is static so a second pickup can extend the running freeze: if it is touched with 6
    /// seconds left, the count goes back to 10, giving 14 seconds in all.
    /// </summary>
    public static float _timer=10f;
    private string scenename;
    private static bool IsTimerOn;
    /// <summary>
    /// Marks the instance that started the freeze, so only that instance resets the shared state in
    /// OnDestroy; a duplicate pickup destroyed on touch leaves the state alone.
    /// </summary>
    private bool runsTimer;

    private void Awake()
    {
        scenename = SceneManager.GetActiveScene().name;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (IsTimerOn == false)
            {
                _timer = 10f;
                if (scenename.Equals("Frenzy"))
                {
                    SpawnManager.Instance.Bubblekinematic = true;
                    SpawnManager.Instance.StopCoroutine("SpawnBubbles");
                    SpawnManager.Instance.StopCoroutine("SpawnBonus");
                }
                else
                {
                    GameObject.FindGameObjectWithTag("StageUI").GetComponent<StageUI>().Bubblekinematic = true;
                }
                StartCoroutine("StartTimer");
                GetComponent<DestroyBonusesIfNotPick>().StopCoroutine("Life");
                // The pickup is hidden and made non-colliding rather than destroyed, because
                // StartTimer runs on this object and would stop with it.
                GetComponent<Rigidbody2D>().Sleep();
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<AudioSource>().Play();
            }
            else {
                _timer = 10f;
                Destroy(gameObject);
            }
        }
    }

    IEnumerator StartTimer() {
        IsTimerOn = true;
        runsTimer = true;

        foreach (BubblesMovement Bubble in FindObjectsOfType(typeof(BubblesMovement)))
        {
            Bubble.Pause();
        }
        // This is a global physics setting, so it is switched back both at the end of the freeze
        // and in OnDestroy.
        Physics2D.IgnoreLayerCollision(10, 9, true);

        if (SceneManager.GetActiveScene().name.Equals("Frenzy"))
        {
            FrenzyUI _frenzyUI = (FrenzyUI)FindObjectOfType(typeof(FrenzyUI));
            _frenzyUI.TimerText.enabled = true;
            while (_timer > 0)
            {
                // The postfix decrement shows 10 down to 1, and the count ends early once no
                // bubble is left.
                _frenzyUI.TimerText.text = (_timer--).ToString("0");
                yield return new WaitForSeconds(1f);
                if (FindObjectOfType(typeof(BubblesMovement)) == null)
                {
                    Debug.Log("NO Bubble");
                    _timer = 0;
                }
            }
            _frenzyUI.TimerText.enabled = false;
            SpawnManager.Instance.Bubblekinematic = false;
        }
        else
        {
            StageUI _stageUI = (StageUI)FindObjectOfType(typeof(StageUI));
            _stageUI.StopCoroutine("LevelTime");
            _stageUI.TimeBonus.enabled = true;
            while (_timer > 0)
            {
                _stageUI.TimeBonus.text = (_timer--).ToString("0");
                yield return new WaitForSeconds(1f);
                if (FindObjectOfType(typeof(BubblesMovement)) == null)
                {
                    Debug.Log("NO Bubble");
                    _timer = 0;
                }
            }
            // The all-stages run counts its time up and has no countdown to restart.
            if (GameManger.AllInOneShot == false)
                _stageUI.StartCoroutine("LevelTime");
            _stageUI.TimeBonus.enabled = false;
            _stageUI.Bubblekinematic = false;
        }

        foreach (BubblesMovement Bubble in FindObjectsOfType(typeof(BubblesMovement)))
        {
            Bubble.UnPause();
        }
        Physics2D.IgnoreLayerCollision(10, 9, false);

        if (SceneManager.GetActiveScene().name.Equals("Frenzy"))
        {
            SpawnManager.Instance.StartCoroutine("SpawnBubbles");
            SpawnManager.Instance.StartCoroutine("SpawnBonus");
        }

        IsTimerOn = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// A freeze cut short, when its scene goes, is ended too: the flag is cleared and the player
    /// and the bubbles collide again.
    /// </summary>
    private void OnDestroy()
    {
        if (runsTimer)
        {
            IsTimerOn = false;
            Physics2D.IgnoreLayerCollision(10, 9, false);
        }
    }
}
