/*
 * On Awake, plays the "FixObject" sound, then starts the attached ParticleSystem after a 0.4
 * second DOTween delay.
 */
using DG.Tweening;
using UnityEngine;
using Dratania;

public class FancyEvent : MonoBehaviour
{
    private void Awake()
    {
        var ps = GetComponent<ParticleSystem>();

        GameSystem.AudioController.Play("FixObject");
        DOVirtual.DelayedCall(0.4f, () =>
        {
            ps.Play();
        });
    }
}
