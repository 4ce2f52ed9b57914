/*
 * Runs a three-slide welcome screen: UI buttons call slide() to advance slides and count presses,
 * and conti() ends the first-play state, while Update shows panels from those values and pulses
 * the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class welcome : MonoBehaviour
{

    public int slideIndex;
    public Sprite[] slides;
    public Image slideImage;
    public Image background;

    public float fadeForward;
    public float fadeAlpha;

    public Image left;
    public Image right;


    public GameObject painelWelcome;
    public GameObject painelContinue;

    public int podeir;


    void Start()
    {        
        fadeForward = 1;
        fadeAlpha = 1;
    }

    void Update()
    {
        // slides needs at least three sprites, since slide() cycles slideIndex through 0, 1, 2.
        slideImage.sprite = slides[slideIndex];
        if(respawn.PrimeiraJogada == true)
        {
            painelWelcome.SetActive(true);

        }
        else
        {
            painelWelcome.SetActive(false);
        }
        // Appears after the third slide() call and is never hidden here.
        if (podeir > 2)
        {
            painelContinue.SetActive(true);
        }

        // fadeForward acts as a direction flag: above 1 dims alpha at 0.1 per second to 0.8, about
        // 2 seconds, then 0 brightens it back to 1.
        if (fadeForward > 1)
        {
            fadeAlpha -= 0.1f * Time.deltaTime;
            Color p = Color.white;
            p.a = fadeAlpha;
            background.color = p;
            if (fadeAlpha <= 0.8)
            {
                fadeForward = 0;
            }
        }
        else
        {
            Color p = Color.white;
            fadeAlpha += 0.1f * Time.deltaTime;
            p.a = fadeAlpha;
            if(fadeAlpha >= 1)
            {
                fadeForward = 1.1f;
            }
            background.color = p;
        }
    }

    public void slide()
    {
        if(slideIndex < 2)
        {
            slideIndex++;
        }
        else
        {
            slideIndex = 0;
        }
        podeir++;
    }

    public void conti()
    {
        // At least one slide() call is needed before the first-play flag is cleared and saved.
        if (podeir > 0)
        {
            respawn.PrimeiraJogada = false;
            PlayerPrefs.SetString("primeirajogada", "none");
        }
    }
}
