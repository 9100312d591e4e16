/*
 * On player contact, fires the Loudspeaker animator trigger and asks GameManager to play the
 * loudspeaker.
 */
using UnityEngine;

public class RoomLoudspeaker : MonoBehaviour
{
    [SerializeField] private Animator thisAnimator;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            thisAnimator.SetTrigger("Loudspeaker");
            GameManager.Instance.PlayLoudspeaker();
        }
    }
}
