/*
 * Runs an enemy ship. While the player is inside the ship's trigger, FixedUpdate throws a grenade
 * at a random spot near the player about once a second, and a grenade landing within 2 units ends
 * the game. ClingMineSet starts the other ending: an explosion 5 seconds later, then DestroyShip
 * 3.5 seconds after that, where the player's distance picks loss or win. The grenade and explosion
 * flags keep the two endings apart, and Global.DoNotRun stops further throws once either ending
 * begins.
 */
using UnityEngine;

public class ShipScript : MonoBehaviour
{
    bool PlayerDetected;

    public GameObject GrenadePrefab;
    /// <summary>
    /// GRENADE_AIM_DISTANCE bounds each axis of the random offset from the player. GRENADE_TIME is
    /// the number of seconds between throws.
    /// </summary>
    const float GRENADE_AIM_DISTANCE = 6, GRENADE_TIME = 1;
    float ThrowGrenadeTime;

    const float DEATH_DISTANCE = 2;

    bool DoNotCollide;

    public GameObject ExplosionPrefab;

    const float PLAYER_SAFE_DISTANCE = 30;

    bool grenade, explosion;

    GameObject Player;

    AudioScript AS;

    GameMasterScript GMS;

    private void Awake()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        AS = FindObjectOfType<AudioScript>();
        GMS = FindObjectOfType<GameMasterScript>();

        PlayerDetected = false;
        DoNotCollide = false;
        ThrowGrenadeTime = 0;

        grenade = false; explosion = false;
    }

    private void FixedUpdate()
    {
        if (Global.DoNotRun)
            return;

        if (PlayerDetected && Time.time > ThrowGrenadeTime)
        {
            //Instantiate grenade, take player coords as start point and randomize a direction
            float randX = Random.Range(-GRENADE_AIM_DISTANCE, GRENADE_AIM_DISTANCE);
            float randY = Random.Range(-GRENADE_AIM_DISTANCE, GRENADE_AIM_DISTANCE);
            Vector3 where = new Vector3(randX, randY);

            Instantiate(GrenadePrefab, Player.transform.position + where, Quaternion.identity);

            AS.PlayGrenade();

            // The offset falls in a 12 by 12 square centred on the player. For example, (1.2,
            // -1.0) has a magnitude of about 1.56, which is under 2, so the player dies.
            if (where.magnitude < DEATH_DISTANCE)
            {
                PlayerDead();
            }
            else
            {

                ThrowGrenadeTime = Time.time + GRENADE_TIME;
            }
        }
    }

    private void PlayerDead()
    {
        // Once the mine explosion has started, a grenade can no longer end the game.
        if (explosion)
            return;

        AS.StopWhale(); AS.StopShip(); AS.StopDrums();

        PlayerDetected = false;
        // Trigger callbacks are ignored from here on, so PlayerDetected cannot be set true again.
        DoNotCollide = true;

        Global.DoNotRun = true;
        grenade = true;

        GMS.EndGame(Global.enumEndGame.GRENADE_DEATH);
    }

    public void ClingMineSet()
    {
        if (grenade)
            return;

        // Each call schedules its own Explosion, so calling this more than once queues more than
        // one.
        Invoke("Explosion", 5);
    }

    private void Explosion()
    {
        if (grenade)
            return;

        AS.StopWhale(); AS.StopShip(); AS.StopDrums();
        AS.PlayExplosion();

        Global.DoNotRun = true;
        explosion = true;

        Instantiate(ExplosionPrefab, transform);

        Invoke("DestroyShip", 3.5f);
    }

    private void DestroyShip()
    {
        if (grenade)
            return;

        // A player 30 units or more from the ship wins, and a closer player dies in the blast.
        if (Vector3.Distance(Player.transform.position, transform.position) < PLAYER_SAFE_DISTANCE)
            GMS.EndGame(Global.enumEndGame.EXPLOSION_DEATH);
        else
            GMS.EndGame(Global.enumEndGame.WIN);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (DoNotCollide)
            return;

        if (collision.tag == "Player")
        {
            PlayerDetected = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (DoNotCollide)
            return;

        if (collision.tag == "Player")
        {
            PlayerDetected = false;
        }
    }

}
