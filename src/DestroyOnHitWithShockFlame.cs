/*
 * Expanding shock flame that lives one second. It destroys any bubble it touches and reports each
 * removal to StageUI.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DestroyOnHitWithShockFlame : MonoBehaviour
{
    [HideInInspector]
    public float _scale;
    bool IsExpanding;

    private StageUI _stageui;

    void Awake()
    {
        StartCoroutine("Life");
        _stageui = (StageUI)FindObjectOfType(typeof(StageUI));
    }

    IEnumerator Life()
    {
        yield return new WaitForSeconds(1f);
        Object.Destroy(gameObject);
    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the fixed step, so growth is 2 units per second in
        // x and y, about 2 units over the flame's one-second life.
        transform.localScale += new Vector3(Time.deltaTime * 2f, Time.deltaTime * 2f, 0);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("SmallestBubble") || col.gameObject.CompareTag("SmallMediumBubble") || col.gameObject.CompareTag("SmallBubble") || col.gameObject.CompareTag("MediumBubble") || col.gameObject.CompareTag("BigBubble") || col.gameObject.CompareTag("BlastBubble"))
        {
            // Unlike a shot, the flame removes a bubble of any size without splitting it.
            _stageui.BubblesLeft();
            Object.Destroy(col.gameObject);
        }
    }

}
