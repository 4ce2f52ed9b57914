using UnityEngine;

/// <summary>
/// Hit sound. Plays its clip once, then destroys itself after 1 second, so clips longer than that
/// are cut off.
/// </summary>
public class wHit : MonoBehaviour {

    public AudioSource Source;
    public AudioClip clip;

    public bool CanPlay;

    public float TimeDestroy;

    // Use this for initialization
    void Start () {
        

        Source = GetComponent<AudioSource>();

        CanPlay = true;

        

    }

    // Update is called once per frame
    void Update()
    {

        TimeDestroy += Time.deltaTime;

        if(TimeDestroy > 1)
        {

            Destroy(gameObject, 0);
        }
        if (!Source.isPlaying)// caso no sistema de audio não esteja tocando nenhum som...
        {
            // CanPlay makes sure the clip starts only once, even after it finishes within the 1
            // second.
            if(CanPlay == true)
            {
                Source.clip = clip;
                Source.loop = false;
                Source.Play();

                CanPlay = false;
            }
            
        }
    }
}
