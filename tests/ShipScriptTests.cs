/*
 * Runs the program as a child process, feeding it commands and checking what it prints. A grenade
 * should be thrown only while the player is in the trigger, a grenade death should end the game,
 * and the mine should end it as a win or death by the player's distance.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

public class ShipScriptTests
{
    const string SILENCE = "Silence: Whale\nSilence: Ship\nSilence: Drums\n";

    static string Play(string commands)
    {
        var game = Process.Start(new ProcessStartInfo("dotnet", typeof(ShipScriptTests).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true });
        game.StandardInput.Write(commands);
        game.StandardInput.Close();
        return game.StandardOutput.ReadToEnd();
    }

    /// <summary>
    /// Cuts the 12-character "Grenade at (" and the closing bracket, so "Grenade at (12.50, 9.00)"
    /// gives [12.5, 9].
    /// </summary>
    static float[] Place(string line) => line[12..^1].Split(", ").Select(float.Parse).ToArray();

    [Fact]
    public void ThrowsAtTheSpottedPlayerOnly()
    {
        var lines = Play("move 12 12\nenter Rock\nwait 1\nenter Player\nwait 0.5\nexit Player\nwait 3").Split('\n');

        Assert.Single(lines, line => line.StartsWith("Grenade"));
        Assert.All(Place(lines[0]), offset => Assert.InRange(offset, 6, 18));
        Assert.Equal("Sound: Grenade", lines[1]);
    }

    [Fact]
    public void AGrenadeDeathEndsTheGameBeforeTheMine()
    {
        var output = Play("enter Player\nwait 300\nmine\nwait 10");

        // The output ends in a newline, so ^1 is empty, ^2 is the end line and ^3 to ^5 are the
        // silences; ^7 is the grenade line.
        var grenade = Place(output.Split('\n')[^7]);
        Assert.True(grenade[0] * grenade[0] + grenade[1] * grenade[1] < 4);
        Assert.EndsWith(SILENCE + "End of game: GRENADE_DEATH\n", output);
    }

    [Theory]
    [InlineData("30", "WIN")]
    [InlineData("29", "EXPLOSION_DEATH")]
    public void TheMineBlowsUpTheShip(string x, string end)
    {
        var output = Play("move 10 0\nmine\nwait 4.9\nmove " + x + " 0\nwait 4");

        Assert.Equal(SILENCE + "Sound: Explosion\nExplosion at (0.00, 0.00)\nEnd of game: " + end + "\n", output);
    }
}
