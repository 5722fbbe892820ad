/*
 * Loads the level afresh for each case, plays its semicolon-separated commands through Level.Play,
 * and checks that the state after the last command contains every |-separated part. Parts end in a
 * space where a longer number must not match, so health=2 does not pass on health=20.
 */
using System.Linq;
using Xunit;

public class LevelTests
{
    // State parts (split at |) after commands (split at ;).
    public static TheoryData<string, string> Cases = new()
    {
        { "velocity=(-5,0) facing=180 speed=1 ", "left 1" },
        { "velocity=(5,0) facing=0 speed=1 ", "right 1" },
        { "velocity=(0,10) facing=0 speed=0 triggers=Jump ", "jump" },
        { "velocity=(0,0) facing=0 speed=0 triggers= ", "leave Feet Ground;jump" },
        { "triggers=Hurt |health=2 ", "touch Player Enemy" },
        { "health=2 ", "touch Player Enemy;touch Player Enemy" },
        { "health=1 hearts=full,empty,empty,hidden ", "touch Player Enemy;wait 2;touch Player Enemy" },
        { "health=2 ", "touch Player Pit;fall 12;wait 1" },
        { "health=3 ", "fall 20" },
        { "velocity=(0,-12) facing=0 speed=0 triggers=Hurt,Hurt,Dead |enemy=3.6 ", "touch Player Pit;fall 12;touch Player Pit;touch Player Pit;right 1" },
        { "speed=0 triggers=Dead |lose=False sound=die", "right 1;touch Player Space" },
        { "timer=58 |lose=True sound=die", "touch Player Space;wait 3" },
        { "velocity=(0,0) facing=0 speed=0 |timer=58 |win=True", "touch Player Flag;wait 1.5;right 1.5" },
        { "timer=58 ", "wait 1.5" },
        { "triggers=Dead |timer=0 ", "wait 61" },
        { "coins=0 Coin1=90 Coin2=90 enemy=45 ", "wait 1" },
        { "coins=2 Coin1=gone Coin2=gone ", "touch Enemy Coin2;touch Player Coin1;touch Player Coin2" },
        { "camera=(20,0,-10) ", "at 30 -4" },
    };

    [Theory]
    [MemberData(nameof(Cases))]
    public void Plays(string parts, string commands)
    {
        Level.Load();
        // The accumulator is ignored, so only the last command's state is checked; earlier
        // commands matter only through the scene they leave behind.
        string state = commands.Split(';').Aggregate("", (_, command) => Level.Play(command));
        // The parts need not be adjacent or in order within the line.
        Assert.All(parts.Split('|'), part => Assert.Contains(part, state));
    }
}
