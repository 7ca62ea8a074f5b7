/*
 * Plays the "bgm1" clip through Addressables while bgm_sounding is true, and replays it each time
 * a countdown set to the clip's length runs out.
 */
using UnityEngine;

using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using UnityEngine.ResourceManagement;

public class bgm_system : MonoBehaviour
{
    public bool bgm_sounding;
    // Start is called before the first frame update
    private AudioSource audioSource;
    private float delay;
    void Start()
    {
        audioSource = this.GetComponent<AudioSource>();
        bgm_sounding = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (bgm_sounding == true)
        {
            // delay stays at or below zero until the load callback sets it, so this branch asks
            // for the load again on each frame until that callback has run.
            if (delay <= 0)
            {
                var loadHandle = Addressables.LoadAsset<AudioClip>("bgm1");
                loadHandle.Completed += (IAsyncOperation<AudioClip> op) =>
                {
                    audioSource.clip = op.Result;
                    audioSource.Play();
                    delay = op.Result.length;
                };
                return;
            }
            delay -= 1 * Time.deltaTime;
        }
    }
}
