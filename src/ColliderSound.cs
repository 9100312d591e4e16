/*
 * Plays a fire-and-forget MasterAudio sound whenever an object tagged "Player" collides with this
 * one.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class ColliderSound : MonoBehaviour
{
    [SerializeField] private string soundOnCollide;
    
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            MasterAudio.PlaySoundAndForget(soundOnCollide);
        }
    }
}
