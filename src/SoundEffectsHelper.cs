using UnityEngine;
 
/// <summary>
/// This class is responsible for playing all sound effects in the game.
/// 
/// Each sound is played through a temporary AudioSource created at runtime,
/// so several sounds can play at the same time, and the volume of all sound
/// effects can be changed from here.
/// 
/// This is a singleton that is accessible from anywhere using
/// SoundEffectsHelper.Instance.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake. If several instances exist, the last one to wake wins.
    /// </summary>
    public static SoundEffectsHelper Instance;
 
    public AudioClip HornSound;
 
    /// <summary>
    /// Callers must not use Instance before this runs, or it is still null.
    /// </summary>
    void Awake()
    {
        // Register the singleton
        Instance = this;
    }

 
    public void HornSoundEffect() { MakeSound(HornSound); }

    /// <summary>
    /// Static, so one volume setting applies to all instances.
    /// </summary>
    private static float Volume =1;

    /// <summary>
    /// Play a given sound
    /// </summary>
    /// <param name="originalClip"></param>
    private void MakeSound(AudioClip originalClip)
    {
        // As it is not 3D audio clip, position doesn't matter.
            AudioSource.PlayClipAtPoint(originalClip, transform.position , Volume);

    }

}
