/*
 * Ends the game by logging how it ended.
 */
using UnityEngine;

public class GameMasterScript : MonoBehaviour
{
    public void EndGame(Global.enumEndGame how)
    {
        Debug.Log("End of game: " + how);
    }
}
