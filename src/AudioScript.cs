/*
 * Gives the game play and stop calls for named sounds, each passed to one of five AudioSource
 * fields set from outside.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public AudioSource Whale, Ship, Drums, Grenade, Explosion;

    public void PlayGrenade() => Grenade.Play();

    public void PlayExplosion() => Explosion.Play();

    public void StopWhale() => Whale.Stop();

    public void StopShip() => Ship.Stop();

    public void StopDrums() => Drums.Stop();
}
