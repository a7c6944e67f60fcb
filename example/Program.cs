/*
 * Builds a small scene with a player, sounds, a game master and a ship. It then applies one
 * command per input line: move the player, send the ship a trigger enter or exit, set a mine, or
 * run the engine.
 */
using UnityEngine;

// The scene that Unity would load.
var player = new GameObject("Player") { tag = "Player" };
var body = player.AddComponent<Collider2D>();
var audio = new GameObject("Audio").AddComponent<AudioScript>();
// Each AudioSource sits on a GameObject named after its field, so playing Grenade prints "Sound:
// Grenade".
foreach (var field in typeof(AudioScript).GetFields())
    field.SetValue(audio, new GameObject(field.Name).AddComponent<AudioSource>());
new GameObject("GameMaster").AddComponent<GameMasterScript>();
var ship = new GameObject("Ship").AddComponent<ShipScript>();
ship.GrenadePrefab = new GameObject("Grenade");
ship.ExplosionPrefab = new GameObject("Explosion");

for (string line; (line = System.Console.ReadLine()) != null;)
{
    var word = line.Split(' ');
    switch (word[0])
    {
        case "move":
            player.transform.position = new Vector3(float.Parse(word[1]), float.Parse(word[2]));
            break;
        case "enter":
        case "exit":
            // Only "Player" reuses the player's collider; any other word gets a new collider
            // tagged with that word.
            var other = word[1] == "Player" ? body : new GameObject(word[1]) { tag = word[1] }.AddComponent<Collider2D>();
            ship.SendMessage(word[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
            break;
        case "mine":
            ship.ClingMineSet();
            break;
        case "wait":
            Engine.Run(float.Parse(word[1]));
            break;
    }
}
