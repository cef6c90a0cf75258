using UnityEngine;

/// <summary>
/// Music and sounds are checked against SceneController's mute flags on every call, so changing
/// the mute flags affects the next call.
/// </summary>
public class AudioController : MonoBehaviour
{
    [SerializeField]
    AudioSource bgSource;
    [SerializeField]
    AudioSource oneHitSource;
    [SerializeField]
    AudioClip[] bgClip;
    [SerializeField]
    AudioClip[] oneHit;
    public void PlayBackgroundMusic()
    {
        if (SceneController.isMuteMusic)
        {
            StopBackgroundMusic();
        }
        else
        {
            // bgClip must hold at least one clip: Random.Range(0, 0) returns 0 and indexing then
            // throws.
            int clipIndex = Random.Range(0, bgClip.Length);
            bgSource.clip = bgClip[clipIndex];
            bgSource.Play();
            // Looping is set after Play, so the chosen clip repeats until stopped or restarted.
            bgSource.loop = true;
        }
    }

    public void PlaySound(int index, bool exclusive)
    {
        if (SceneController.isMuteSound)
            return;
        oneHitSource.clip = oneHit[index];
        // In exclusive mode the sound is dropped entirely while the source is still playing, rather
        // than cutting the earlier sound off.
        if (exclusive)
        {
            if (!oneHitSource.isPlaying)
            {
                oneHitSource.Stop();
                oneHitSource.PlayOneShot(oneHit[index]);
            }
        }
        else
        {
            oneHitSource.PlayOneShot(oneHit[index]);
        }
    }


    public void StopBackgroundMusic()
    {
        bgSource.Stop();
    }
    public void RestartBackgroundMusic()
    {
        if (SceneController.isMuteMusic)
        {
            StopBackgroundMusic();
        }
        else
        {
            int clipIndex = Random.Range(0, bgClip.Length);
            bgSource.clip = bgClip[clipIndex];
            bgSource.Play();
            bgSource.loop = true;
        }
    }

    public void PlayOneHitSound(int index, bool exclusive)
    {
        if (SceneController.isMuteSound)
            return;
        // index must be within oneHit; there is no bounds check here.
        oneHitSource.clip = oneHit[index];
        if (exclusive)
        {
            if (!oneHitSource.isPlaying)
            {
                oneHitSource.Stop();
                oneHitSource.PlayOneShot(oneHit[index]);
            }
        }
        else
        {
            oneHitSource.PlayOneShot(oneHit[index]);
        }
    }


    public void HaltBackgroundMusic()
    {
        bgSource.Stop();
    }
}
